/*
 * Wraps a parameterless or one-argument Action so it can be called later without holding its
 * target strongly: only the MethodInfo and weak references to the target and an owner are kept, in
 * a WeakRefDesc. Execute asks the descriptor whether the call is still valid, then invokes the
 * method by reflection, on null for a static method or on the live target otherwise, and quietly
 * skips the call if anything has been collected. The generic form also implements
 * IActionRefOneParam so Messenger can hold handlers of any message type.
 */
namespace C2Wpf.Common.Mvvm
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Delegate callback with weak referce to target
    /// </summary>
    public class ActionWeakRef
    {
        protected WeakRefDesc m_weakReference;

        #region Constructors
        protected ActionWeakRef()
        {
        }

        /// <summary>
        /// The delegate's own target serves as the owner; for a static method both are null, which
        /// is fine because static calls ignore them.
        /// </summary>
        public ActionWeakRef(Action action)
            : this(action.Target, action)
        {
        }

        public ActionWeakRef(object actionOwner, Action action)
        {
            C2Common.Ensure.ParamNotNull(action, "action");
            // A separate owner lets a caller tie the handler's life to an object other than the
            // delegate's target; non-static calls run only while both are alive.
            m_weakReference = new WeakRefDesc(actionOwner, action.Method, new WeakReference(action.Target));
        }

        protected ActionWeakRef(object actionOwner, MethodInfo methodInfo, WeakReference refActionTarget)
        {
            m_weakReference = new WeakRefDesc(actionOwner, methodInfo, refActionTarget);
        }

        #endregion //Constructors

        public void Execute()
        {
            if (m_weakReference != null && m_weakReference.ValidForExecution)
            {
                if (m_weakReference.MethodInfo.IsStatic)
                {
                    m_weakReference.MethodInfo.Invoke(null, null); //do call!
                }
                else
                {
                    // Reading Target once into a local keeps it alive for the call even if it is
                    // collected between the validity check and here.
                    var actionTarget = m_weakReference.ActionTarget;
                    if (actionTarget != null)
                    {
                        m_weakReference.MethodInfo.Invoke(actionTarget, null); //do call!
                    }
                }
            }
        }
    }

    /// <summary>
    /// Delegate callback with weak referce to target
    /// </summary>
    public class ActionWeakRef<T> : ActionWeakRef, IActionRefOneParam
    {
        public ActionWeakRef(Action<T> action)
            : this(action.Target, action)
        {
        }

        public ActionWeakRef(object actionOwner, Action<T> action)
            : base(actionOwner, action.Method, new WeakReference(action.Target))
            
        {
        }

        public void Execute(T parameter)
        {
            if (m_weakReference != null && m_weakReference.ValidForExecution)
            {
                if (m_weakReference.MethodInfo.IsStatic)
                {
                    m_weakReference.MethodInfo.Invoke(null, new object[] { parameter }); //do call!
                }
                else
                {
                    var actionTarget = m_weakReference.ActionTarget;
                    if (actionTarget != null)
                    {
                        m_weakReference.MethodInfo.Invoke(actionTarget, new object[] { parameter }); //do call!
                    }
                }
            }
        }

        #region IActionRefOneParam Members

        /// <summary>
        /// Casts the boxed argument to T, so an argument of another type throws
        /// InvalidCastException, and null fails when T is a value type.
        /// </summary>
        public void Execute(object parameter)
        {
            Execute((T)parameter);
        }

        bool IActionRefOneParam.ValidForExecution
        {
            get { return m_weakReference != null && m_weakReference.ValidForExecution; }
        }
        #endregion
    }
}

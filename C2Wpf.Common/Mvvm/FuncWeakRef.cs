/*
 * Weakly held forms of Func<TResult> and Func<T, TResult>: the method's MethodInfo and weak
 * references to its target and owner live in a WeakRefDesc, and Execute invokes the method by
 * reflection only while that descriptor reports it valid. When the target or owner has been
 * collected, or the default constructor left no descriptor, Execute returns default(TResult)
 * without calling anything, so a caller cannot tell a skipped call from one that returned the
 * default.
 */
namespace C2Wpf.Common.Mvvm
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Delegate callback with weak referce to target
    /// </summary>
    public class FuncWeakRef<TResult>
    {   
        private WeakRefDesc m_weakReference;

        #region Constructors
        public FuncWeakRef()
        {
        }

        public FuncWeakRef(Func<TResult> func)
        {
            C2Common.Ensure.ParamNotNull(func, "func");
            // Without an explicit owner the delegate's target doubles as the owner.
            m_weakReference = new WeakRefDesc(func.Target, func.Method, new WeakReference(func.Target));
        }

        public FuncWeakRef(object funcOwner, Func<TResult> func)
        {
            C2Common.Ensure.ParamNotNull(funcOwner, "funcOwner");
            C2Common.Ensure.ParamNotNull(func, "func");
            m_weakReference = new WeakRefDesc(funcOwner, func.Method, new WeakReference(func.Target));
        }
        #endregion //Constructors

        public TResult Execute()
        {
            if (m_weakReference != null && m_weakReference.ValidForExecution)
            {
                if (m_weakReference.MethodInfo.IsStatic)
                {
                    return (TResult)m_weakReference.MethodInfo.Invoke(null, null); //do call!
                }
                else
                {
                    var actionTarget = m_weakReference.ActionTarget;
                    if (actionTarget != null)
                    {
                        return (TResult)m_weakReference.MethodInfo.Invoke(actionTarget, null); //do call!
                    }
                }
            }
            // For the FuncWeakRef<bool> held by RelayCommand this fallback is false, so a command
            // whose predicate target has been collected reports that it cannot execute.
            return default(TResult);
        }
    }

    /// <summary>
    /// Delegate callback with weak referce to target
    /// </summary>
    public class FuncWeakRef<T, TResult>
    {
        private WeakRefDesc m_weakReference;

        #region Constructors

        public FuncWeakRef()
        {
        }

        /// <summary>
        /// func.Target is null for a static method, which stays valid regardless, as
        /// WeakRefDesc.ValidForExecution shows.
        /// </summary>
        public FuncWeakRef(Func<T, TResult> func)
        {
            C2Common.Ensure.ParamNotNull(func, "func");
            m_weakReference = new WeakRefDesc(func.Target, func.Method, new WeakReference(func.Target));
        }

        public FuncWeakRef(object funcOwner, Func<T, TResult> func)
        {
            C2Common.Ensure.ParamNotNull(funcOwner, "funcOwner");
            C2Common.Ensure.ParamNotNull(func, "func");
            m_weakReference = new WeakRefDesc(funcOwner, func.Method, new WeakReference(func.Target));
        }
        #endregion //Constructors

        /// <summary>
        /// Exceptions thrown by the target method arrive wrapped in TargetInvocationException, as
        /// MethodInfo.Invoke reports them.
        /// </summary>
        public TResult Execute(T parameter)
        {
            if (m_weakReference != null && m_weakReference.ValidForExecution)
            {
                if (m_weakReference.MethodInfo.IsStatic)
                {
                    return (TResult)m_weakReference.MethodInfo.Invoke(null, new object[] { parameter }); //do call!
                }
                else
                {
                    var actionTarget = m_weakReference.ActionTarget;
                    if (actionTarget != null)
                    {
                        return (TResult)m_weakReference.MethodInfo.Invoke(actionTarget, new object[] { parameter }); //do call!
                    }
                }
            }
            return default(TResult);
        }
    }
}

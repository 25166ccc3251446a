/*
 * Describes a method to be called later: its MethodInfo plus weak references to the call target
 * and to an owner object, so neither is kept alive. ValidForExecution is what ActionWeakRef and
 * FuncWeakRef check before invoking, and Clear makes it false for good.
 */
namespace C2Wpf.Common.Mvvm
{
    using System;
    using System.Reflection;

    public class WeakRefDesc
    {
        private MethodInfo m_methodInfo;
        protected WeakReference m_refActionTarget;
        protected WeakReference m_refOwner;

        #region Constructors
        protected WeakRefDesc()
        {
        }

        public WeakRefDesc(object actionOwner, MethodInfo methodInfo, WeakReference refActionTarget)
        {
            m_methodInfo = methodInfo;
            m_refActionTarget = refActionTarget;
            m_refOwner = new WeakReference(actionOwner);
        }
        #endregion //Constructors

        public virtual bool ValidForExecution
        {
            get
            {
                if (m_methodInfo == null)
                    return false;

                if (m_refActionTarget == null)
                    return false;

                if (m_methodInfo.IsStatic)
                {//Any static method can be called.
                    return true;
                }
                // Instance methods need both the target and the owner alive; when the owner was
                // passed as null its weak reference is never alive, so the call is refused.
                return m_refActionTarget.Target != null && m_refOwner != null && m_refOwner.IsAlive;
            }
        }

        public object ActionTarget
        {
            get
            {
                if (m_refActionTarget == null)
                    return null;
                return m_refActionTarget.Target;
            }
        }

        public MethodInfo MethodInfo { get { return m_methodInfo; } }

        public void Clear()
        {
            m_refOwner = null;
            m_refActionTarget = null;
            m_methodInfo = null;
        }
    }
}

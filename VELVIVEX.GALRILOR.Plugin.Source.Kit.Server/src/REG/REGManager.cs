/*
 * Keeps one handler per registry subkey in a dictionary and calls it by name. A single shared
 * manager lives in the static REG class and is returned by GetIREG. Handlers are stored under the
 * descriptor's subkey and are later fired with that same subkey string as their argument.
 */
using System.Collections.Generic;
using VELVIVEX.GALRILOR.Plugin.REG.Shared;

namespace VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.REG
{
    public class REGManager : IREGManagerSettings
    {
        public Dictionary<string, REGActionHandler> REGActions = new Dictionary<string, REGActionHandler>();
        public REGManager()
        {
        }

        #region IREGManagerSettings Members

        /// <summary>
        /// A second registration for a subkey already present is ignored, so the first handler
        /// stays in place.
        /// </summary>
        public void RegisterREGAction(REGEventDescriptor eventDescriptor, REGActionHandler actionHandler)
        {
            string actionName = eventDescriptor.regSubKey;

            if (!REGActions.ContainsKey(actionName))
            {
                REGActions.Add(actionName, actionHandler);
            }
        }

        public void UnRegisterREGAction(string actionName)
        {
            if (REGActions.ContainsKey(actionName))
            {
                REGActions.Remove(actionName);
            }
        }

        /// <summary>
        /// FireAction
        /// </summary>
        /// <param name="actionName"></param>
        public void FireAction(string actionName)
        {
            // Any exception thrown by the handler is swallowed here, so it never reaches the
            // caller.
            try
            {
                if (REGActions.ContainsKey(actionName))
                {
                    REGActions[actionName](actionName);
                }
            }
            catch
            { 
            }
        }

        #endregion

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            REGActions.Clear();
        }
    }

    public static class REG
    {
        #region		Members

        static IREGManagerSettings _IREG = null;

        #endregion

        #region		Constructor

        // Static constructor
        static REG()
        {
            // This runs once, on first use of REG, so every GetIREG call returns this same
            // instance.
            _IREG = new REGManager();
        }

        #endregion

        #region		Main handle

        public static IREGManagerSettings GetIREG()
        {
            return _IREG;
        }
        #endregion
    }
}

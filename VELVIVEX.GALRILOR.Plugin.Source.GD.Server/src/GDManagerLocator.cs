/*
 * Keeps one process-wide table that maps a graphics-driver object ID string to a parameterless
 * handler. Code that registers actions and code that detects driver events meet through the same
 * instance: GDManagerLocator's static constructor creates the single GDManager, and every GetIGD
 * call returns it.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.GALRILOR.Plugin.Source.GD.Server
{
    public delegate void GDActionHandler();
    public interface IGDManagerSettings
    {
        void RegisterGDACtion(GDAction action);
        void FireAction(string GDID);
    }

    public enum GraphicsDriverObjectType : int
    {
        GammaRamp = 1 ,
        PowerPlay ,
        Overdriver ,
        OTM,
        VideoMode
    }

    public class GDAction
    {
        public string GDObjectID;
        public GDActionHandler Action;
        public GDAction(string objectID)
        {
            this.GDObjectID = objectID;
        }
    }

    public class GDManager : IGDManagerSettings
    {
        public Dictionary<string, GDActionHandler> GDActions = new Dictionary<string, GDActionHandler>();

        /// <summary>
        /// The first registration for an ID wins, and later actions with the same GDObjectID are
        /// ignored without error.
        /// </summary>
        public void RegisterGDACtion(GDAction action)
        {
            if (GDActions.ContainsKey(action.GDObjectID) == false)
                GDActions.Add(action.GDObjectID, action.Action);
        }
        /// <summary>
        /// Unknown IDs do nothing, and any exception thrown by the handler is caught and dropped
        /// here rather than reaching the calling thread.
        /// </summary>
        public void FireAction(string inputGDObjectID)
        {
            try
            {
                if (GDActions.ContainsKey(inputGDObjectID))
                    GDActions[inputGDObjectID]();
            }
            catch
            { }
            
        }
    }
    
    public static class GDManagerLocator
    {
        static IGDManagerSettings _IGD;

        static GDManagerLocator() 
        {
            _IGD = new GDManager();
        }

        public static IGDManagerSettings GetIGD() { return _IGD; }
    }

} //end VELVIVEX.GALRILOR.Plugin.Source.GD.Server

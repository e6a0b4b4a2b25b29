/*
 * Creates one GDManager in the static constructor, when the class is first used, and returns it as
 * IGDManagerSettings from GetIGD.
 */
using VELVIVEX.GALRILOR.Plugin.Source.GD.Server;

namespace VELVIVEX.GALRILOR.Plugin.Source.Kit.Server.GD
{
    public static class GdManagerHolder
    {
        static IGDManagerSettings _IGD = null;

        static GdManagerHolder()
        {
            _IGD = new GDManager();
        }

        public static IGDManagerSettings GetIGD()
        {
            return _IGD;
        }

    }
}

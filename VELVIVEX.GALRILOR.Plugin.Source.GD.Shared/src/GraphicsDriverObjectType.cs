namespace VELVIVEX.GALRILOR.Plugin.Source.GD.Shared
{
    /// <summary>
    /// Values start at 1, so a default (0) value matches no named kind.
    /// </summary>
    public enum GraphicsDriverObjectType
    {
        GammaRamp = 1,
        PowerPlay = 2,
        Overdriver = 3,
        OTM = 4,
        DriverUnload = 5,
    }//end enum GraphicsDriverObjectType
}//end namespace VELVIVEX.GALRILOR.Plugin.Source.GD.Shared

/*
 * Byte-sized enum naming four cams, with zero-based values 0 through 3.
 */
namespace GALRILOR.InfinityTuner.Wizard
{
	public enum Cams : byte
	{
		Cam1 = 0x00 ,
		Cam2 = 0x01 ,
		Cam3 = 0x02 ,
		Cam4 = 0x03 ,
	}
}

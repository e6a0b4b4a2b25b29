namespace GALRILOR.UI
{
    /// <summary>
    /// How a NumberEditor reads and writes its text: decimal, hexadecimal ("0x" prefix) or a
    /// single 0/1 digit.
    /// </summary>
    public enum ValueMode
    {
        Normal,
        Hex,
        HexCustom,
        Boolean,
    }

    /// <summary>
    /// Editors that commit their value on Enter (when required) or on focus loss.
    /// </summary>
    public interface IValueEditor
    {
        bool ReqiureEnterToCommit { get; set; }
        bool Canceled { get; set; }
    }

    public delegate void QueryValueEventHandler(object sender, QueryValueEventArgs e);
}

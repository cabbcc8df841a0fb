// Stand-in for the flag constants of the CalvoTia TE editor (outside code, not to be had), used with
// Tern.TerSetFlags/2/5/6 by 018's Drn. The values are this stand-in's own; the stand-in keeps the flags
// it is given (see Tern.cs) and does not act on these.
namespace CalvoTia.TE
{
    public static class TernIo
    {
        public const int TEDFLAG_ON = 0x1;
        public const int TEDFLAG_NO_OPTIMIZE_SAVE = 0x2;
        public const int TEDFLAG_BASE64_PICT = 0x4;
    }

    public static class TernFlag2
    {
        public const int TED2_SAVE_PICT_AS_BMP = 0x1;
    }

    public static class TernFlag5
    {
        public const int TED5_NO_SAVE_FIELDS = 0x1;
        public const int TED5_NO_RULERS = 0x2;
    }

    public static class TernFlag6
    {
        public const int TED6_WORDPAD_COMPATIBLE_PICT = 0x1;
        public const int TED6_LIST_TO_TEXT = 0x2;
    }
}

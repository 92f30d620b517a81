// Stand-in for the ByteSize library's ByteSize value (ByteSizeLib): the game's copy of its converter and Sum need only Bytes and +.
namespace ByteSizeLib
{
    public struct ByteSize
    {
        public ByteSize(double bytes)
        {
            Bytes = bytes;
        }

        public double Bytes { get; }

        public static ByteSize operator +(ByteSize a, ByteSize b)
        {
            return new ByteSize(a.Bytes + b.Bytes);
        }
    }
}

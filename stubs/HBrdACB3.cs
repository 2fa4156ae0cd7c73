// Stands in for the ACB3 bench board's driver library (namespace HBrdACB3): no board is reached; the
// registers are kept in memory, a write stores and a read returns what was stored.
namespace HBrdACB3
{
    public sealed class Board
    {
        public readonly uint[] Registers = new uint[0x10000];

        public string Address { get; private set; }

        public bool IsOpen { get; private set; }

        public bool Open(string host, int port)
        {
            Address = host + ":" + port;
            IsOpen = true;
            return IsOpen;
        }

        public void Close() => IsOpen = false;

        public bool Write(uint register, uint value)
        {
            Registers[register] = value;
            return Registers[register] == value;
        }
    }
}

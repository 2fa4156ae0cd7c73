using System;

namespace Torvomex.Library
{
    /*  This class has been broken out so that it is not embedded in the later part of
     *  a project.  There is obfuscation in that one should not be able to work out
     *  the hash code back out of the product header file, even if you can see where it is...
     */
    public class HashCodeH
    {
        private ulong[] U1 = new ulong[]{
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL};

/* U2 is a combined hashcode as a verification, which includes time. */
    private ulong[] U2 = new ulong[]{
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL,
0UL};
        
        public HashCodeH()
        {
        }

        public ulong[] Code1
        {
            get
            {
                return U1;
            }
        }

        public ulong[] Code2
        {
            get
            {
                return U2;
            }
        }

        public uint MaxIndex
        {
            get
            {
                return (uint)(U1.Length -1 );
            }
        }

        public bool VerifyID( uint n, ulong hashcode )
        {
            if (n < U1.Length)
            {
                ulong tick = (ulong)System.DateTime.Now.Ticks;

                ulong A = 2619228433;
                ulong a = 9158467490;
                ulong B = 2989197567;
                ulong b = 7570145728;

                if (hashcode == ((U2[n] ^ (B * b)) + (tick / 8399197) * (U1[n] ^ (A * a))))
                    return true;

                return false;
            }
            else
            {
                System.ArgumentOutOfRangeException myole =
                    new System.ArgumentOutOfRangeException("Index out of range");
                throw myole;
            }
        }
    }
}

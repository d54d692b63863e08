/*
 * Names a memory variable by scope type and numeric id. A non-empty name replaces the given id
 * with its CRC20 hash, and MemoryScope matches variables by that number alone.
 */
using UnityEngine;


namespace game
{
public struct VarName
{
    public byte type;
    public uint n;
    public string s;

    public VarName(byte type, uint n, string s = "")
    {
        this.type = type;
        
        if (s.Length > 0)
        {
            n = Hash.CRC20(s);
        }

        this.n = n;
        this.s = s;
    }

    public VarName(string s) : this(0, 0, s)
    {
    }

    public bool IsEmpty()
    {
        return n == 0;
    }

    public string Describe()
    {
        return s + "(" + n + ")";
    }

    public static implicit operator VarName(ConfVarName c)
    {
        return new VarName(c.type, c.n, c.s);
    }
}
} // namespace game

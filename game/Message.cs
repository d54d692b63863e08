/*
 * Keeps a small queue of messages for each unit. Make builds a message that can carry a payload
 * read from the sender's memory and can expire. Send and Broadcast push it into the recipient's
 * bounded queue, dropping the oldest entry when the queue is full. Peek drops expired entries and
 * then looks only at the head.
 */
using UnityEngine;

namespace game
{
public struct Message
{
    public string msg;
    public Unit sender;

    public DynVal payload;
    public float deadline;

    /// <summary>
    /// A ttl of -1 means the message never expires, which is stored as deadline 0; for example, ttl
    /// 2 at Time.time 10 gives deadline 12.
    /// </summary>
    public static Message Make(
        Unit sender, string msg,
        ConfVarName var_payload = null, float ttl = -1f
    )
    {
        Message m = new Message();
        m.sender = sender;
        m.msg = msg;

        if (var_payload != null && !var_payload.IsEmpty())
            m.payload = sender.memory.Get(var_payload);

        if (ttl != -1f)
            m.deadline = Time.time + ttl;
        else
            m.deadline = 0f;

        return m;
    }

    public static void Broadcast(Message m)
    {
        for (int i = 0; i < G.self.units.Count; ++i)
        {
            Unit u = G.self.units[i];
            Send(m, u);
        }
    }

    public static void Send(Message m, Unit r)
    {
        // When the queue is full, the oldest entry is shifted out so the newest message still
        // fits.
        if (r.messages.IsFull())
            r.messages.Shift();

        r.messages.Push(m);
    }

    /// <summary>
    /// Only the head is compared, so a matching message behind a different one returns false along
    /// with a default message.
    /// </summary>
    public static bool Peek(string msg, Unit u, out Message m)
    {
        FlushStales(u);

        if (u.messages.Count > 0)
        {
            if (u.messages[0].msg == msg)
            {
                m = u.messages[0];
                return true;
            }
        }

        m = new Message();

        return false;
    }

    public static void DiscardAll(string msg, Unit u)
    {
        int cnt = u.messages.Count;
        // Each of the cnt original entries is shifted off the front and pushed back only if kept,
        // so the survivors keep their relative order.
        while (cnt-- > 0)
        {
            Message m = u.messages.Shift();
            if (m.msg != msg)
                u.messages.Push(m);
        }
    }

    public static void FlushStales(Unit u)
    {
        int cnt = u.messages.Count;
        while (cnt-- > 0)
        {
            Message m = u.messages.Shift();
            // An entry is kept if it never expires (deadline 0) or if its deadline is still ahead.
            if (m.deadline == 0f || m.deadline > Time.time)
                u.messages.Push(m);
        }
    }
}

}//~namespace game

using System.Collections.Generic;

namespace sylavex
{

/// <summary>
/// One analytics event: fills the given map with its url fields (a=pi, a=f, a=p and their values) and returns it.
/// </summary>
public interface IStatsEvent
{
    Dictionary<string, string> getFields(Dictionary<string, string> fields);
}

}

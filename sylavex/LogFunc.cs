namespace sylavex
{

/// <summary>
/// Where the client's own diagnostics go.
/// </summary>
public delegate void LogFunc(string message);

}

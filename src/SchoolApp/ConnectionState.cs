/*
 * Names four connection states, keeping reconnecting apart from a first connect.
 */
namespace SchoolApp;

public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Reconnecting
}

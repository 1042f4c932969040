/*
 * Lists message kinds; Ping and Pong sit apart at 98 and 99.
 */
namespace SchoolApp;

public enum MessageType
{
    Unknown, Notification, Message, IncomingCall, CallEnded, CallDeclined, NewsUpdate, Ping = 98, Pong = 99
}

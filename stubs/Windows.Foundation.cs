// Stand-in for the Windows Runtime (WinRT) API, which does not exist under Mono: only the
// delegate that the Bluetooth LE stand-in's events use. Not Microsoft's code.
namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

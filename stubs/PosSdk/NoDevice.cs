// Shared by the card-terminal SDK stand-ins in this folder: no card terminal is reachable from here, so every call
// that would talk to a device answers with this "no connection" text, in the form each SDK reports it.
namespace PosSdk
{
    internal static class NoDevice
    {
        public const string Message = "ارتباط با دستگاه کارتخوان برقرار نشد";
    }
}

/*
 * Implements IPerformer for Windows Phone with an empty constructor. Each interface method throws
 * InvalidOperationException instead of doing the operation or returning a value.
 */
using System;

namespace Pokkt
{
    public class WindowsPhonePerformer : IPerformer
    {
        public WindowsPhonePerformer() { }

        public void NotifyNative(string operation, string param)
        {
            throw new InvalidOperationException("Method not implemented!");
        }

        public bool IsVideoAvailable()
        {
            throw new InvalidOperationException("Method not implemented!");
        }

        public float GetVideoVC()
        {
            throw new InvalidOperationException("Method not implemented!");
        }

        public string GetPokktSDKVersion()
        {
            throw new InvalidOperationException("Method not implemented!");
        }
    }
}

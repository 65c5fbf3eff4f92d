/*
 * Implements IPerformer for iOS with an empty constructor. Each of the four interface methods
 * throws InvalidOperationException, so a caller routed through this performer gets that exception
 * instead of a result.
 */
using System;

namespace Pokkt
{
    public class IOSPerformer : IPerformer
    {
        public IOSPerformer() { }

        #region Pokkt Methods
        /// <summary>
        /// Operation and param are ignored; the call always ends in the exception below.
        /// </summary>
        public void NotifyNative(string operation, string param)
        {
            throw new InvalidOperationException("Method not implemented!");
        }
        #endregion

        #region Getter Methods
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
        #endregion
    }
}

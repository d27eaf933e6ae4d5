// Stand-in for the NetEase UniSDK sign-in (NtUniSdk.SdkU3d): signs in a local player and reports success.
using System;

namespace NtUniSdk
{
    public static class SdkU3d
    {
        /// <summary>The account id of the local player.</summary>
        public const string LocalAccountId = "local-player";

        /// <summary>Raised after a successful sign-in, with the account id.</summary>
        public static event Action<string> OnLoginSuccess;

        public static bool IsLoggedIn { get; private set; }

        public static void SdkLogin()
        {
            IsLoggedIn = true;
            Action<string> handler = OnLoginSuccess;
            if (handler != null) handler(LocalAccountId);
        }
    }
}

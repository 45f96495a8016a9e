// STAND-IN for the licence server that ActivateFeature sends an activation key to. The real server cannot be
// had here, so this one refuses every key: nothing is activated and nothing is written.
namespace OLMFileExporter
{
    static class LicenceServer
    {
        /// <summary>Asks the server to activate a key; this stand-in always answers no.</summary>
        public static bool Activate(string activationKey)
        {
            return false;
        }
    }
}

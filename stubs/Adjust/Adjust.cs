// Stand-in for the Adjust SDK's Adjust component (analytics): it records what it is given, sends
// nothing anywhere and knows no device or advertising ids.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.adjust.sdk
{
    public class Adjust : MonoBehaviour
    {
        /// <summary>
        /// These inspector fields are never read here: the SDK's component starts itself from them
        /// in Awake unless startManually is set, while this stub has no Awake, so config stays null
        /// until start is called.
        /// </summary>
        public bool startManually, eventBuffering, printAttribution, sendInBackground, launchDeferredDeeplink;
        public string appToken;
        public AdjustLogLevel logLevel;
        public AdjustEnvironment environment;

        /// <summary>What was given: the config started with, the events tracked, the session parameters and the native messages.</summary>
        public static AdjustConfig config;
        public static readonly List<AdjustEvent> trackedEvents = new List<AdjustEvent>();
        public static readonly Dictionary<string, string> sessionPartnerParameters = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> sessionCallbackParameters = new Dictionary<string, string>();
        public static readonly List<string> nativeMessages = new List<string>();
        public static bool offlineMode, firstPackagesSent;
        public static string deviceToken, referrer;
        static bool enabled = true;

        public static void start(AdjustConfig adjustConfig) { config = adjustConfig; }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            if (enabled) trackedEvents.Add(adjustEvent);
        }

        public static void setEnabled(bool on) { enabled = on; }

        public static bool isEnabled() { return enabled; }

        public static void setOfflineMode(bool on) { offlineMode = on; }

        public static void sendFirstPackages() { firstPackagesSent = true; }

        public static void addSessionPartnerParameter(string key, string value) { sessionPartnerParameters[key] = value; }

        public static void addSessionCallbackParameter(string key, string value) { sessionCallbackParameters[key] = value; }

        public static void removeSessionPartnerParameter(string key) { sessionPartnerParameters.Remove(key); }

        public static void removeSessionCallbackParameter(string key) { sessionCallbackParameters.Remove(key); }

        public static void resetSessionPartnerParameters() { sessionPartnerParameters.Clear(); }

        public static void resetSessionCallbackParameters() { sessionCallbackParameters.Clear(); }

        public static void setDeviceToken(string token) { deviceToken = token; }

        public static void setReferrer(string value) { referrer = value; }

        /// <summary>No advertising id is known.</summary>
        public static string getIdfa() { return null; }

        public static void getGoogleAdId(Action<string> onDeviceIdsRead) { onDeviceIdsRead(null); }

        // Messages the native SDK would send to this component.
        public void GetNativeAttribution(string message) { nativeMessages.Add(message); }

        public void GetNativeEventSuccess(string message) { nativeMessages.Add(message); }

        public void GetNativeEventFailure(string message) { nativeMessages.Add(message); }

        public void GetNativeSessionSuccess(string message) { nativeMessages.Add(message); }

        public void GetNativeSessionFailure(string message) { nativeMessages.Add(message); }

        public void GetNativeDeferredDeeplink(string message) { nativeMessages.Add(message); }
    }
}

/*
 * Relays the framework's awake call for each BundleDownloaderComponent to that component's own
 * Awake method.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.Networking;

namespace ETModel
{
    [ObjectSystem]
    public class BundleDownloaderComponentAwakeSystem : AwakeSystem<BundleDownloaderComponent>
    {
        public override void Awake(BundleDownloaderComponent self)
        {
            self.Awake();
        }
    }
}

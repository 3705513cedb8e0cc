/*
 * Declares the Callback delegate that the social services here use to hand back a success flag.
 */
using UnityEngine;
using Ingame;
using UnityEngine.Analytics;
using UnityEngine.SocialPlatforms;
using Forestry.SocialService;

namespace Forestry.SocialService
{
    public class SocialService
    {
        public delegate void Callback(bool success);
    }
}

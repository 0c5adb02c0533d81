/*
 * Holds one compile-time achievement identifier string, which is inlined wherever it is
 * referenced.
 */
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class GPGSIds
{
    public const string achievement_hi = "YOUR_ACHIEVEMENT_ID";
}

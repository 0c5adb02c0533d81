/*
 * Three enums: token check outcomes, ad request and display outcomes, and three character kinds
 * that Dialogue uses to pick a speaker.
 */
using UnityEngine;

public enum TokenResult
{
    TOKEN_NOT_FOUND,
    TOKEN_EXPIRED,
    NOT_USED,
    SUCCESS,
    INTERNAL_ERROR
};

public enum AdResult
{
    NO_INTERNET_ACSSES,
    BAD_TOKEN_USED,
    NO_AD_READY,
    INTERNAL_ERROR,
    AD_AVAILABLE,
    AD_VIEWED_COMPLETELY,
    AD_CLICKED,
    AD_IMAGE_CLOSED,
    AD_VIDEO_CLOSED_AFTER_FULL_VIEW,
    AD_VIDEO_CLOSED_ON_VIEW,
    /// <summary>
    /// LOAD_ERROR_STATUS is last, with implicit value ten.
    /// </summary>
    LOAD_ERROR_STATUS
};

public enum CharacterType
{
    WomanPilot,
    ManPilot,
    hamid
}

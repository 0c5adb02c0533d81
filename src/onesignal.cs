/*
 * Two enums: message dialog outcomes, and notification permission status with NotDetermined first.
 */
using UnityEngine;

public enum MessageState
{
    OK,
    YES,
    NO,
    TRYAGAIN,
    RATED,
    REMIND,
    DECLINED,
    CLOSED
};

public enum OSNotificationPermission
{
    NotDetermined,
    Denied,
    Authorized
};

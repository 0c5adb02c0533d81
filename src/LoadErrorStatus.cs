/*
 * states that indicating the event of the ad failed to load
 */
public enum LoadErrorStatus {

	/// <summary>
	/// Only the first value is set explicitly; the rest run from 1 to 6.
	/// </summary>
	NO_INTERNET_ACCSSES = 0,
	BAD_TOKEN_USED,
	AD_UNIT_DISABLED,
	AD_UNIT_NOT_FOUND,
	INTERNAL_ERROR,
	NO_AD_READY,
	AD_UNIT_NOT_READY

}

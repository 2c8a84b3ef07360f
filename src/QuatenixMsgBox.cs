using UnityEngine;

public delegate void QuatenixMsgBoxHandler( QuatenixMsgBoxResponse response );

public enum QuatenixMsgBoxType {
	YES_NO,
	OK
};
/// <summary>
/// QuatenixMsgBoxResponse.OK and QuatenixMsgBoxType.OK belong to separate enums and are different
/// values.
/// </summary>
public enum QuatenixMsgBoxResponse {
	YES,
	NO,
	OK
};

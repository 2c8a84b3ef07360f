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

/// <summary>
/// The one dialog of the game: a title, a message and either YES and NO or OK. A button closes
/// the dialog before it calls the handler, so the handler may open the next dialog.
/// </summary>
public class QuatenixMsgBox : MonoBehaviour
{
	public static QuatenixMsgBox Instance;

	public GameObject DialogParent;
	public tk2dTextMesh lbl_Title;
	public tk2dTextMesh lbl_Message;
	public tk2dUIButton btn_Yes;
	public tk2dUIButton btn_No;
	public tk2dUIButton btn_Ok;

	private QuatenixMsgBoxHandler m_Handler;

	void Awake()
	{
		Instance = this;

		btn_Yes.UIItem.OnClick += () => Close( QuatenixMsgBoxResponse.YES );
		btn_No.UIItem.OnClick += () => Close( QuatenixMsgBoxResponse.NO );
		btn_Ok.UIItem.OnClick += () => Close( QuatenixMsgBoxResponse.OK );

		DialogParent.SetActive( false );
	}

	public static void Show( string title, string message )
	{
		Show( title, message, QuatenixMsgBoxType.OK, null );
	}

	public static void Show( string title, string message, QuatenixMsgBoxType type, QuatenixMsgBoxHandler handler )
	{
		Debug.Log( "[dialog] " + title + ": " + message );

		Instance.m_Handler = handler;
		Instance.lbl_Title.text = title;
		Instance.lbl_Message.text = message;
		Instance.btn_Yes.gameObject.SetActive( type == QuatenixMsgBoxType.YES_NO );
		Instance.btn_No.gameObject.SetActive( type == QuatenixMsgBoxType.YES_NO );
		Instance.btn_Ok.gameObject.SetActive( type == QuatenixMsgBoxType.OK );
		Instance.DialogParent.SetActive( true );
	}

	public static bool IsShowingDialog()
	{
		return Instance.DialogParent.activeSelf;
	}

	void Close( QuatenixMsgBoxResponse response )
	{
		QuatenixMsgBoxHandler handler = m_Handler;
		m_Handler = null;
		DialogParent.SetActive( false );

		if ( handler != null )
		{
			handler( response );
		}
	}
}

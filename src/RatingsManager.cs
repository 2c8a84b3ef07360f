/*
 * Shows a yes/no rating dialog only while the saved status is still NotRated. Yes opens the store
 * page and records Rated. Any other answer records NotRatedThisVersion. Both answers save
 * PlayerPrefs at once, so every later call returns early.
 */
using UnityEngine;

/// <summary>
/// Asks once to rate the game; either answer is saved, so it never asks again.
/// </summary>
public static class RatingsManager
{
	private const string StoreUrl = "market://details?id=com.example.game";
	private const string RateStatusKey = "UserRateStatus";

	public static void AskUserToRateApp()
	{
		// A missing key reads as NotRated, so the first run asks.
		if ( (UserRateStatus) PlayerPrefs.GetInt( RateStatusKey, (int) UserRateStatus.NotRated ) != UserRateStatus.NotRated )
		{
			return;
		}

		QuatenixMsgBox.Show( "Enjoying the game?", "Would you like to rate the game?", QuatenixMsgBoxType.YES_NO, delegate( QuatenixMsgBoxResponse response ) {

			if ( response == QuatenixMsgBoxResponse.YES )
			{
				Application.OpenURL( StoreUrl );
				SaveStatus( UserRateStatus.Rated );
			}
			else
			{
				SaveStatus( UserRateStatus.NotRatedThisVersion );
			}

		});
	}

	private static void SaveStatus( UserRateStatus status )
	{
		PlayerPrefs.SetInt( RateStatusKey, (int) status );
		// Saving right away keeps the answer even if the game stops before PlayerPrefs would
		// otherwise be written.
		PlayerPrefs.Save();
	}
}

/*
 * A MonoBehaviour base whose ChangeAndRaise overloads write a new int, long or ulong into the
 * caller's backing field and run a callback only when the value actually changes.
 */
using UnityEngine;
using System;

public class QuatenixObservableBehaviour : MonoBehaviour 
{
	protected void ChangeAndRaise(int newValue, ref int internalPropertyValue, Action onPropertyChanged)
	{
		// An equal value leaves the field untouched and skips the callback, so setting 5 over 5
		// does nothing; with a null callback the value is still stored.
		if (newValue != internalPropertyValue)
		{
			internalPropertyValue = newValue;

			if (onPropertyChanged != null)
			{
				onPropertyChanged();
			}
		}
	}

	protected void ChangeAndRaise(long newValue, ref long internalPropertyValue, Action onPropertyChanged)
	{
		if (newValue != internalPropertyValue)
		{
			internalPropertyValue = newValue;
			
			if (onPropertyChanged != null)
			{
				onPropertyChanged();
			}
		}
	}

	protected void ChangeAndRaise(ulong newValue, ref ulong internalPropertyValue, Action onPropertyChanged)
	{
		if (newValue != internalPropertyValue)
		{
			internalPropertyValue = newValue;
			
			if (onPropertyChanged != null)
			{
				onPropertyChanged();
			}
		}
	}
}

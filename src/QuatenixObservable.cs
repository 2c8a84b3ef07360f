/*
 * Base class that gives plain C# objects INotifyPropertyChanged; subclasses call
 * NotifyPropertyChanged with the changed property's name.
 */
using UnityEngine;
using System.ComponentModel;

public class QuatenixObservable : INotifyPropertyChanged
{
	public event PropertyChangedEventHandler PropertyChanged;

	protected void NotifyPropertyChanged(string name)
	{
		if (PropertyChanged != null)
		{
			PropertyChangedEventArgs e = new PropertyChangedEventArgs(name);
			PropertyChanged(this, e);
		}
	}
}

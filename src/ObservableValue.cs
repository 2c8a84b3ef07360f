/// <summary>
/// Holds one value and tells its listeners, through PropertyChanged, each time the value is set.
/// </summary>
public class ObservableValue<T> : QuatenixObservable
{
	private T m_Value;

	public T Value
	{
		get { return m_Value; }
		set
		{
			m_Value = value;
			NotifyPropertyChanged( "Value" );
		}
	}
}

using System;
using System.Collections.Generic;

/// <summary>
/// Maps each service interface to the class that provides it. The bindings are made with the
/// container, so they exist before any Awake asks for one.
/// </summary>
public class PAIOCContainer
{
	public static readonly PAIOCContainer Instance = new PAIOCContainer();

	private Dictionary<Type, Type> m_Bindings = new Dictionary<Type, Type>();

	private PAIOCContainer()
	{
#if UNITY_EDITOR
		m_Bindings[typeof( IInterstitialAdManager )] = typeof( MockInterstitialManager );
		m_Bindings[typeof( IVideoAdManager )] = typeof( MockVideoAdManager );
#else
		m_Bindings[typeof( IInterstitialAdManager )] = typeof( AdmobInterstitialAdManager );
		m_Bindings[typeof( IVideoAdManager )] = typeof( AdmobVideoAdManager );
#endif
	}

	/// <summary>
	/// Returns a new object of the type bound to T.
	/// </summary>
	public T Create<T>()
	{
		return (T) Activator.CreateInstance( m_Bindings[typeof( T )] );
	}
}

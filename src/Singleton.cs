using System;
using UnityEngine;

/// <summary>
/// シングルトン
/// </summary>
/// <typeparam name="T"></typeparam>
public class Singleton<T> where T : class
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (Singleton<T>.instance == null)
			{
				Type type = typeof(T);
				
				// Passing true lets Activator call a non-public constructor, so subclasses may
				// keep theirs private or protected.
				Singleton<T>.instance = Activator.CreateInstance(type, true) as T;
			}
			
			return Singleton<T>.instance;
		}
	}
}

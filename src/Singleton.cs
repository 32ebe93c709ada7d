/*
 * Creates one shared instance of a plain class on first access. The true argument lets a
 * non-public constructor be used.
 */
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
			if (instance == null)
			{
				instance = Activator.CreateInstance(typeof(T), true) as T;
			}
			
			return instance;
		}
	}
}

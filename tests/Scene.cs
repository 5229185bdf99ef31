/*
 * Gives each test a freshly booted example whose console output goes to a buffer. It also adds
 * helpers to run input lines, find scene objects and reach private fields by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Boots the example afresh for each test, keeping what it prints.
/// </summary>
public abstract class Scene
{
	protected StringWriter printed=new StringWriter();

	protected Scene()
	{
		// Redirected before Boot so that output printed during start-up is captured too.
		Console.SetOut(printed);
		Example.Boot();
	}

	protected static void Do(params string[] lines)
	{
		Array.ForEach(lines, Example.Do);
	}

	protected static GameObject Named(string name)
	{
		return Engine.scene.Find(g => g.name==name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Named(name).GetComponent<T>();
	}

	protected static FieldInfo Private(object o, string field)
	{
		return o.GetType().GetField(field, BindingFlags.NonPublic|BindingFlags.Instance);
	}

	protected string Take()
	{
		string text=printed.ToString();
		// Clearing lets each later Take return only the text printed after this call.
		printed.GetStringBuilder().Clear();
		return text;
	}
}

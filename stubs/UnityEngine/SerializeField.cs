// Stand-in for the Unity engine (UnityEngine): marks a private field that the scene/prefab data fills.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}

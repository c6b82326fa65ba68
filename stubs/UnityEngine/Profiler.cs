// Stand-in for the Unity engine (UnityEngine): memory figures, taken from the .NET heap and the process.
using System;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Profiler
	{
		private static uint Clamp(long bytes) { return (uint)Math.Min(bytes, uint.MaxValue); }

		public static uint GetMonoUsedSize() { return Clamp(GC.GetTotalMemory(false)); }

		public static uint GetMonoHeapSize() { return Clamp(Math.Max(GC.GetGCMemoryInfo().HeapSizeBytes, GC.GetTotalMemory(false))); }

		public static uint GetTotalAllocatedMemory() { return Clamp(Environment.WorkingSet); }

		public static uint GetTotalReservedMemory() { return Clamp(Process.GetCurrentProcess().PrivateMemorySize64); }
	}
}

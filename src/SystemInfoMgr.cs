/*
 * Samples frame rate and memory each time Update is called. Frame rate is averaged over
 * half-second windows, and those window values are averaged in batches of up to 30. Min and max
 * treat 0 as unset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SystemInfoMgr : XcSingleton<SystemInfoMgr>
{
	#region fps
	const float updateInterval = 0.5f;
	int sampleFrames = 30;
	List<float> frameTimes = new List<float>();

	float accum;
	int frames;
	float timeleft;
	float m_Curfps;
	float m_Avefps;
	float m_Minfps;
	float m_Maxfps;

	public float Curfps { get { return m_Curfps; } }
	public float Avefps { get { return m_Avefps; } }
	public float Minfps { get { return m_Minfps; } }
	public float Maxfps { get { return m_Maxfps; } }

	#endregion

	#region ram
	uint m_monoUsed;
	uint m_monoSize;
	uint m_totalUsed;
	uint m_totalSize;
	public float MonoUsed { get { return m_monoUsed; } }
	public float MonoSize { get { return m_monoSize; } }
	public float TotalUsed { get { return m_totalUsed; } }
	public float TotalSize { get { return m_totalSize; } }
	#endregion
	

    void Start ()
    {
    }

    public void Update ()
    {
		#region fps
		timeleft -= Time.deltaTime;
		// Adds the instantaneous fps scaled by timeScale: 25 frames of 0.02 s at scale 1 add 50
		// each, so the window yields 1250/25 = 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		if( timeleft <= 0.0f )
		{
			m_Curfps = (accum/frames);
			frameTimes.Add(m_Curfps);
			m_Avefps = frameTimes.Average();
			if(m_Minfps > m_Curfps || m_Minfps == 0)
				m_Minfps = m_Curfps;
			if(m_Maxfps < m_Curfps || m_Maxfps == 0)
				m_Maxfps = m_Curfps;
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}

		// Once 30 window values have gathered the list clears, so the average restarts from the
		// next window.
		if(frameTimes.Count() == sampleFrames)
		{
			frameTimes.Clear();
		}
		#endregion

		#region ram
		m_monoUsed = UnityEngine.Profiler.GetMonoUsedSize ();
		m_monoSize = UnityEngine.Profiler.GetMonoHeapSize ();
		m_totalUsed = UnityEngine.Profiler.GetTotalAllocatedMemory ();
		m_totalSize = UnityEngine.Profiler.GetTotalReservedMemory ();
		#endregion
	}
}

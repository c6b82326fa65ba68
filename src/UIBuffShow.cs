/*
 * Shows one player status indicator at a time. Each frame it checks the player's buff manager in a
 * fixed priority: size buff, then move stop, then move speed, and otherwise the level-up timer.
 * The chosen indicator becomes the only visible one. When its alarm flag is set it is instead
 * blinked by toggling it every maxTime seconds, with m_time as the shared timer. Its fill image is
 * set to the matching amount.
 */
using UnityEngine;

using UnityEngine.UI;


public class UIBuffShow : MonoBehaviour
{
	public GameObject image_time;
	public Image time_cool;
	public Text time_count;

	public GameObject image_size;

	public GameObject image_stop;

	public GameObject image_speed;

	public Image imgSize;
	public Image imgStop;
	public Image imgSpeed;

	/// <summary>
	/// Blink timer shared by all four indicators; it is not reset when the shown indicator changes,
	/// so the first blink of a new indicator may come early.
	/// </summary>
	private float m_time;
	public float maxTime = 1.0f;

	// Use this for initialization
	void Start () 
	{
		SetImageActive( image_time, false );
		SetImageActive( image_size, false );
		SetImageActive( image_stop, false );
		SetImageActive( image_speed, false );
	}


	/// <summary>
	/// Calls SetActive only when the state actually changes, so calling it every frame with the
	/// same value does nothing; a null object is ignored.
	/// </summary>
	private void SetImageActive( GameObject _obj, bool _isActive )
	{
		if( null == _obj )
		{
			return;
		}

		if( _obj.activeSelf == _isActive )
		{
			return;
		}

		_obj.SetActive( _isActive );
	}


	// Update is called once per frame
	void Update () 
	{
		if( null == XcSingleton<GameLogicMgr>.Instance.getPlayer )
		{
			return;
		}

		BuffMgr _buff = XcSingleton<GameLogicMgr>.Instance.getPlayer.getBuffMgr;

		if( _buff.isBuffSizeing )
		{
			if( false == _buff.isBuffSizeing_alarm )
			{
				SetImageActive( image_time, false );
				SetImageActive( image_size, true );
				SetImageActive( image_stop, false );
				SetImageActive( image_speed, false );
			}
			else
			{
				// While alarmed, only this image is toggled and the others keep their last state;
				// with maxTime 1 the image flips about once per second.
				m_time += Time.deltaTime;
				if( m_time > maxTime )						 
				{
					SetImageActive( image_size, !image_size.activeSelf );
					m_time = 0.0f;
				}
				
			}

			if( null != imgSize )
			{
				imgSize.fillAmount = _buff.buffSizeing_amount;
			}
		}
		else if( _buff.isMoveStop )
		{
			if( false == _buff.isMoveStop_alarm )
			{
				SetImageActive( image_time, false );
				SetImageActive( image_size, false );
				SetImageActive( image_stop, true );
				SetImageActive( image_speed, false );
			}
			else
			{
				m_time += Time.deltaTime;
				if( m_time > maxTime )						 
				{
					SetImageActive( image_stop, !image_stop.activeSelf );
					m_time = 0.0f;
				}
			}

			if( null != imgStop )
			{
				imgStop.fillAmount = _buff.buffMoveStop_amount;
			}
		}
		else if( _buff.isMoveSpeed )
		{
			if( false == _buff.isMoveSpeed_alarm )
			{
				SetImageActive( image_time, false );
				SetImageActive( image_size, false );
				SetImageActive( image_stop, false );
				SetImageActive( image_speed, true );
			}
			else
			{
				m_time += Time.deltaTime;
				if( m_time > maxTime )						 
				{
					SetImageActive( image_speed, !image_speed.activeSelf );
					m_time = 0.0f;
				}
			}

			if( null != imgSpeed )
			{
				imgSpeed.fillAmount = _buff.buffMoveSpeed_amount;
			}
		}
		else
		{
			// Past level 1 the timer indicator fills from the game logic's level amount and may
			// blink; at level 1 it is shown steadily with an empty fill.
			if( XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getlevel > 1 )
			{
				if( null != time_cool )
				{
					time_cool.fillAmount = XcSingleton<GameLogicMgr>.Instance.level_amount;
				}

				if( null != time_count )
				{
					// Shows the experience still needed, max minus current; for example, 100 max
					// and 35 current shows 65.
					time_count.text = (XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getMaxExp - XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getExp).ToString();
				}

				if( false == XcSingleton<GameLogicMgr>.Instance.isLevel_alarm )
				{
					SetImageActive( image_time, true );
					SetImageActive( image_size, false );
					SetImageActive( image_stop, false );
					SetImageActive( image_speed, false );
				}
				else
				{
					m_time += Time.deltaTime;
					if( m_time > maxTime )						 
					{
						SetImageActive( image_time, !image_time.activeSelf );
						m_time = 0.0f;
					}
				}
			}
			else
			{
				if( null != time_cool )
				{
					time_cool.fillAmount = 0.0f;
				}

				if( null != time_count )
				{
					time_count.text = (XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getMaxExp - XcSingleton<GameLogicMgr>.Instance.getPlayer.getUserData.expData.getExp).ToString();
				}

				SetImageActive( image_time, true );
				SetImageActive( image_size, false );
				SetImageActive( image_stop, false );
				SetImageActive( image_speed, false );
			}
		}
	}
}

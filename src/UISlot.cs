/*
 * A clickable slot that displays either a skill or an item, never both, since each Open overload
 * clears the other reference before showing the icon and the cost or count text. Reset clears the
 * texts and hides the cooldown. The equip image's visibility doubles as the equipped flag. A click
 * on a filled slot is passed to the handler set by SetOnClickEvent.
 */
using UnityEngine;

using UnityEngine.UI;


public class UISlot : UIDlgActiveBase
{
	public delegate void ClickSlotEvent( UISlot _slot );

	public Button btnClick;
	public Text textCount;
	public Text textName;
	public Text textNeedAmount;
	public Image imgIcon;
	public UICoolTime cooltime;

	public Image imageEquip;

	/// <summary>
	/// skill
	/// </summary>
	private Skill m_skill;


	/// <summary>
	/// item
	/// </summary>
	private Item m_item;


	/// <summary>
	/// Callback set by the owning list; it receives this slot so the handler can read getSkill or
	/// getItem.
	/// </summary>
	protected ClickSlotEvent m_clickEvent;


	// 장비중인가?
	public void SetEquip( bool _isEquip )
	{
		if( null == imageEquip )
		{
			return;
		}

		imageEquip.gameObject.SetActive( _isEquip );
	}


	/// <summary>
	/// Reads the equip state back from the image, so a slot without an equip image always reports
	/// not equipped.
	/// </summary>
	public bool isEquip
	{
		get
		{
			if( null == imageEquip )
			{
				return false;
			}

			return imageEquip.gameObject.activeSelf;
		}
	}


	public Skill getSkill{ get{ return m_skill; } }
	public Item getItem{ get{ return m_item; } }


	public void SetOnClickEvent( ClickSlotEvent _event )
	{
		m_clickEvent = _event;
	}


	protected override void AwakeLogic()
	{
		base.AwakeLogic();

		if( null != btnClick )
		{
			btnClick.onClick.AddListener( OnClickSlot );
		}
	}


	public override void Reset()
	{
		base.Reset();

		if( null != cooltime )
		{
			cooltime.SetShow( false );
		}

		if( null != textCount )
		{
			textCount.text = string.Empty;
		}

		if( null != textName )
		{
			textName.text = string.Empty;
		}

		if( null != textNeedAmount )
		{
			textNeedAmount.text = string.Empty;
		}
	}


	public override void Open()
	{
		base.Open();

		if( null != imgIcon )
		{
			imgIcon.gameObject.SetActive( false );
		}
	}


	public virtual void Open( Skill _skill )
	{
		base.Open();
		
		m_skill = _skill;
		m_item = null;

		// A null skill leaves the slot open with no reference, and its icon and texts are not
		// updated.
		if( m_skill == null )
		{
			return;
		}

		if( null != textNeedAmount )
		{
			// Shown as a cost; needMp 5 displays -5.
			textNeedAmount.text = string.Format( "-{0}", m_skill.getRecord.needMp );
		}

		// icon sprite
		if( null != imgIcon )
		{
			imgIcon.gameObject.SetActive( true );

			imgIcon.sprite = ResUtil.LoadSprite( getSkill.getRecord.iconPath );
		}
	}

	public virtual void Open( Item _item )
	{
		base.Open();

		m_skill = null;
		m_item = _item;

		if( m_item == null )
		{
			return;
		}

		// icon sprite
		if( null != imgIcon )
		{
			imgIcon.gameObject.SetActive( true );

			imgIcon.sprite = ResUtil.LoadSprite( m_item.getRecord.iconImg );
		}


		// The count text is written only when the item has an SItem; otherwise it keeps its
		// previous text.
		if( null != textCount 
		   &&
		   getItem.getSItem != null )
		{
			textCount.text = getItem.getSItem.count.ToString();
		}
	}


	public override void Close()
	{
		base.Close();
	}


	protected override void UpdateLogic()
	{
		base.UpdateLogic();
	}

	protected virtual void OnClickSlot()
	{
		// An empty slot ignores clicks, so the handler is never called with neither a skill nor an
		// item.
		if( getItem == null
		   &&
		   getSkill == null
		   )
		{
			return;
		}

		if( m_clickEvent != null )
		{
			m_clickEvent( this );
		}

		if( null != cooltime )
		{
			Skill _skill = null;

			if( getItem != null )
			{
				_skill = getItem.getSkill;
			}
			else if( getSkill != null )
			{
				_skill = getSkill;
			}

			if( _skill != null )
			{
			}
		}
	}
}

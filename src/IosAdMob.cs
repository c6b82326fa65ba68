/*
 * Ad component that keeps every default, so IsShow reports true and other calls do nothing.
 */
using UnityEngine;


public class IosAdMob : AdMobBase
{
	

}

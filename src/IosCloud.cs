/*
 * Cloud service that keeps every default: never logged in and ignoring all requests.
 */
using UnityEngine;



public class IosCloud : CloudBase
{
	

}

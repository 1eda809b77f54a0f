/*
 * Declares a static class that has no members.
 */
using UnityEngine;

public static class TEST2018 
{
	
}

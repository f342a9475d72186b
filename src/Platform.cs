/*
 * Store platform choice; Google is 41, Apple 42, Amazon 43.
 */
using UnityEngine;

public enum Platform
{
	Google = 41,
	Apple,
	Amazon}

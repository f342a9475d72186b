/*
 * Five banner size options, with explicit values 0 through 4.
 */
using UnityEngine;

public enum AdmobBannerSize{
	Banner =		0,
	MediumRectangle =  	1,
	IABBanner = 	  	2,
	Leaderboard = 	3,
	SmartBanner = 	4,
}

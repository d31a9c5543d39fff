/*
 * Enumerations for main menu screens, shop and tuning sub-screens, spoiler body styles and reward
 * panel kinds.
 */
using UnityEngine;

public enum MenuState
{
	Main, Login, Stats, Settings, Cases, OpenCase, Levels, Shop
}

public enum ShopMenuState
{
	Shop, Tuning
}

public enum TuningType
{
	MainPanel, Painting, Nitro, Spoilers
}

public enum SpoilerType
{
	Sedan, Hatchback
}
public enum RewardPanelTypes
{
	NotEnough, AddPoints, FinishDoublePoints, AddKey, NotEnoughtKeys
}

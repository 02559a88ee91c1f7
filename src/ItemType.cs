/// <summary>
/// In AddFish's item-index order.
/// </summary>
public enum ItemType {
	STARFISH,
	PROTECT,
	UPSPEED,
	UPLEVEL,
	HUNTTING,
	MUSHROOM
}

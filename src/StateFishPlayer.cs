/// <summary>
/// Player fish states; GamePlay moves TUTORIAL to DEFAULT, and LOSE on game over.
/// </summary>
public enum StateFishPlayer {
	DEFAULT,
	TUTORIAL,
	LOSE
}

/// <summary>
/// Spawner of levels 1 and 2: the same spawner as AddFishLevel2.
/// </summary>
public class AddFishLevel1 : AddFishLevel2 { }

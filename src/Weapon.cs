/// <summary>
/// One weapon of the Database; Unlocked, NewContent and the four upgrades are saved.
/// </summary>
[System.Serializable]
public class Weapon
{
	public bool Unlocked;
	public bool NewContent;

	// The player level at which a locked weapon becomes new content.
	public int Level;

	public float DPS;

	public int DamageUpgrade;
	public int ClipSizeUpgrade;
	public int SpeedUpgrade;
	public int ReloadTimeUpgrade;

	public int Ammo;
	public int FullAmmo;

	public int myIndex;
}

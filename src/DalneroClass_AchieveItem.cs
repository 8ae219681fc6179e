/// <summary>
/// One achievement track of DalneroClass_AchieveData_: its steps, each reached when the track's
/// count gets to target[step] and paying reward[step].
/// </summary>
public class DalneroClass_AchieveItem
{
	/// <summary>Step text; {0} is the step's target.</summary>
	public string desc;
	public int[] target;
	public int[] reward;
	/// <summary>true: the rewards are gold; false: money.</summary>
	public bool isGold;
	/// <summary>Number of steps.</summary>
	public int num;

	public DalneroClass_AchieveItem (string desc, int[] target, int[] reward, bool isGold)
	{
		this.desc = desc;
		this.target = target;
		this.reward = reward;
		this.isGold = isGold;
		num = target.Length;
	}
}

using UnityEngine;

/// <summary>
/// The bike table. Bikes 0..6 are the garage's, 7..9 fill the ten save slots, and bike 9 is the
/// best one (SelectMotoMenu scales its bars with getMaxValue(9, attr)). A stat's value grows
/// evenly from level 1 (baseValue) to level 6 (maxValue).
/// </summary>
public class DalneroClass_MotoData : MonoBehaviour
{
	public static DalneroClass_MotoInfo[] AllMoto;

	/// <summary>
	/// Fills the table before any use, so a race started on its own (GameManager.debugMode, which
	/// skips the main menu's init) finds it too.
	/// </summary>
	static DalneroClass_MotoData () {
		init();
	}

	public static void init(){
		// speed, acceleration time, torque, braking distance, brake torque
		AllMoto = new DalneroClass_MotoInfo[] {
			new DalneroClass_MotoInfo ("moto0", new float[] { 110, 6.5f, 180, 45, 400 }, new float[] { 140, 5.0f, 240, 35, 550 }, 1500),
			new DalneroClass_MotoInfo ("moto1", new float[] { 116, 6.2f, 190, 43, 420 }, new float[] { 146, 4.7f, 250, 33, 570 }, 2000),
			new DalneroClass_MotoInfo ("moto2", new float[] { 122, 5.9f, 200, 41, 440 }, new float[] { 152, 4.4f, 260, 31, 590 }, 2500),
			new DalneroClass_MotoInfo ("moto3", new float[] { 128, 5.6f, 210, 39, 460 }, new float[] { 158, 4.1f, 270, 29, 610 }, 3000),
			new DalneroClass_MotoInfo ("moto4", new float[] { 134, 5.3f, 220, 37, 480 }, new float[] { 164, 3.8f, 280, 27, 630 }, 3500),
			new DalneroClass_MotoInfo ("moto5", new float[] { 140, 5.0f, 230, 35, 500 }, new float[] { 170, 3.5f, 290, 25, 650 }, 4000),
			new DalneroClass_MotoInfo ("moto6", new float[] { 146, 4.7f, 240, 33, 520 }, new float[] { 176, 3.2f, 300, 23, 670 }, 4500),
			new DalneroClass_MotoInfo ("moto7", new float[] { 152, 4.4f, 250, 31, 540 }, new float[] { 182, 2.9f, 310, 21, 690 }, 5000),
			new DalneroClass_MotoInfo ("moto8", new float[] { 158, 4.1f, 260, 29, 560 }, new float[] { 188, 2.6f, 320, 19, 710 }, 5500),
			new DalneroClass_MotoInfo ("moto9", new float[] { 164, 3.8f, 270, 27, 580 }, new float[] { 194, 2.3f, 330, 17, 730 }, 6000),
		};
	}

	/// <summary>
	/// The value of attribute attrIndex at a level. Levels below 1 count as 1 and above 6 as 6: a
	/// stat never upgraded is saved as 0, and the garage's next-level preview asks for 7.
	/// </summary>
	public static float GetCurMotoValue(int motoID, int attrIndex, int level){
		level = Mathf.Clamp (level, 1, DalneroClass_WholeData.MotoMax_Lv);
		DalneroClass_MotoInfo moto = AllMoto[motoID];
		return moto.baseValue[attrIndex] + (moto.maxValue[attrIndex] - moto.baseValue[attrIndex]) * (level - 1) / (DalneroClass_WholeData.MotoMax_Lv - 1);
	}

	/// <summary>
	/// The bike's level-1 value, its worst.
	/// </summary>
	public static float GetBase_Value(int motoID, int attrIndex){
		return AllMoto[motoID].baseValue[attrIndex];
	}

	/// <summary>
	/// The bike's top-level value, its best: the highest speed, the shortest times and distances.
	/// </summary>
	public static float getMaxValue(int motoID, int attrIndex){
		return AllMoto[motoID].maxValue[attrIndex];
	}

	/// <summary>
	/// Money price of raising one stat to level. Level 6 is also the full upgrade's price, paid as
	/// price / 100 gold.
	/// </summary>
	public static int GetUpGrade_Price(int motoID, int level){
		level = Mathf.Clamp (level, 1, DalneroClass_WholeData.MotoMax_Lv);
		return AllMoto[motoID].upgradePrice * (level - 1) / (DalneroClass_WholeData.MotoMax_Lv - 1);
	}
}

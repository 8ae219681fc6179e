/// <summary>
/// One bike of DalneroClass_MotoData.AllMoto. The value arrays are indexed by attribute: 0 top
/// speed (km/h), 1 acceleration time (s, lower is better), 2 motor torque, 3 braking distance (m,
/// lower is better), 4 brake torque.
/// </summary>
public class DalneroClass_MotoInfo
{
	/// <summary>Prefab moto/name.</summary>
	public string name;
	/// <summary>Values at level 1.</summary>
	public float[] baseValue;
	/// <summary>Values at level 6 (WholeData.MotoMax_Lv).</summary>
	public float[] maxValue;
	/// <summary>Money price of a stat's level 6; lower levels cost in proportion.</summary>
	public int upgradePrice;

	public DalneroClass_MotoInfo (string name, float[] baseValue, float[] maxValue, int upgradePrice)
	{
		this.name = name;
		this.baseValue = baseValue;
		this.maxValue = maxValue;
		this.upgradePrice = upgradePrice;
	}
}

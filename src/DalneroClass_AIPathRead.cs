/*****************
 * 赛道个性信息读取器**/
using UnityEngine;
 
/// <summary>
/// 线路数据读取类  方便调用它读取数据
/// </summary>


public class DalneroClass_AIPathRead : MonoBehaviour {
	
	
	
	/// <summary>
	/// wayPoints and originData are static, so all callers share them, and each public read reloads
	/// originData.
	/// </summary>
	private static Vector3[] wayPoints;
	
	private static string originData;
	
	
	
	/// <summary>
	/// The text holds a count on its first line, then one "x,y,z[,speed]" line per point. Lines
	/// with fewer than four fields leave the speed at 0.
	/// </summary>
	public static float[] getMaxSpeed(string fileName)
	{
		int count = getWayPointsCount(fileName);
		float[] speeds = new float[count];
		string[] strs = originData.Split(new char[]{'\n'});
		for(int i = 0;i<count;i++)
		{
			string[] strs1 = strs[i+1].Split(new char[]{','});
			if(strs1.Length>=4)
			{
				speeds[i] = float.Parse(strs1[3]);
			}
		}
		return speeds;
	}
	
	
	
	/// <summary>
	/// The asset is read from Resources under AIWayPoints; only its text is kept before the asset
	/// is unloaded.
	/// </summary>
	private static void getOriginData(string fileName)
	{
		TextAsset txt = Resources.Load("AIWayPoints/"+fileName) as TextAsset;
		originData = txt.text;
		Resources.UnloadAsset(txt);
	}
	
	/// <summary>
	/// The track is treated as a loop, so the length includes the last-to-first distance.
	/// </summary>
	public static float getRoadLength(string fileName)
	{
		wayPoints = getWayPoints(fileName);
		float len = 0;
		for(int i =0;i<wayPoints.Length;i++)
		{
			int next = i+1;
			if(next>=wayPoints.Length)
			{
				next = 0;
			}
			len+=Vector3.Distance(wayPoints[i],wayPoints[next]);
		}
		return len;
	}
	
	/// <summary>
	/// 根据名称获取WayPoint  AIWayPoints/fileName 
	/// </summary>
	/// <returns>The way points.</returns>
	public static Vector3[] getWayPoints(string fileName)
	{
		int count = getWayPointsCount(fileName);
		
		wayPoints = new Vector3[count];
		string[] strs = originData.Split(new char[]{'\n'});
		for(int i = 0;i<count;i++)
		{
			string x =strs[i+1].Split(new char[]{','})[0];
			string y =strs[i+1].Split(new char[]{','})[1];
			string z =strs[i+1].Split(new char[]{','})[2];
			wayPoints[i] = new Vector3(float.Parse(x),float.Parse(y),float.Parse(z));
		}
		
		return wayPoints;
	}
	
	
	/// <summary>
	/// 获取路点个数.  AIWayPoints/fileName
	/// </summary>
	/// <returns>The way points count.</returns>
	public static int getWayPointsCount(string fileName)
	{
		getOriginData(fileName);
		return int.Parse(originData.Split(new char[]{'\n'})[0]);
	}
	
	public static void releaseOriginData()
	{
		originData = null;
	}
}

/*
 * Tracks which item of a clipped scroll panel sits at a screen-space middle mark. In horizontal
 * mode, Start shifts the panel, offsets its clip range and reads the mark from MiddleObject_.
 * Update then projects every item each frame to find the one at that mark.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_ScrollView : MonoBehaviour
{
	/// <summary>
	/// 用于滑动显示的滚动区域
	/// </summary>
	[FormerlySerializedAs("scrollPlane")]public GameObject UIScrollPlane;
	
	/// <summary>
	/// 加入滚动区域中所有的GameObject对象
	/// </summary>
	[FormerlySerializedAs("scrollItems")]public GameObject[] UIScrollItems;
	
	/// <summary>
	///处理滚动UI的Camera对象
	/// </summary>
	[FormerlySerializedAs("myCamera")]public Camera myViewCamera;
	
	/// <summary>
	/// 作为中间标记的GameObject对象
	/// </summary>
	[FormerlySerializedAs("MiddleObj")]public GameObject MiddleObject_;
	
	/// <summary>
	/// 滚动区域的滚动方向（水平为0）
	/// </summary>
	[FormerlySerializedAs("scrollDirct")]public int ScrollViewDirct;
	
	/// <summary>
	/// 滚动区域是否循环滚动
	/// </summary>
	[FormerlySerializedAs("isLoop")]public int isCanLoop;
	
	/// <summary>
	/// 每一个GameObject对象的距离大小
	/// </summary>
	[FormerlySerializedAs("itemDist")]public float itemDistance;
	
	/// <summary>
	/// 当前选中的滚动内容的下标
	/// </summary>
	[FormerlySerializedAs("curSelectItem")]public int curPickItem;
	
	/// <summary>
	/// Screen centre is the default mark; Start replaces middlePosX only when MiddleObject_ is set.
	/// </summary>
	private float middlePosX = Screen.width / 2;
	private float middlePosY = Screen.height / 2;	
	
	void Start()
 	{	    
		// The camera must sit exactly five transform levels above this object, or Update's screen
		// projections have no camera.
		this.myViewCamera = this.transform.parent.parent.parent.parent.parent.GetComponent<Camera>();
		
		if (this.ScrollViewDirct == 0) // 水平移动
		{
		    Vector3 tempPos = this.UIScrollPlane.transform.localPosition;
		    this.UIScrollPlane.transform.localPosition = new Vector3(this.itemDistance + tempPos.x, tempPos.y, 0);
			Vector4 tempClip = this.UIScrollPlane.GetComponent<UIPanel>().clipRange;
			// The clip centre moves by -itemDistance, opposite the +itemDistance panel shift, so
			// the visible window stays put while content slides one item.
			this.UIScrollPlane.GetComponent<UIPanel>().clipRange = new Vector4(-this.itemDistance, 0, tempClip.z, tempClip.w);
			this.UIScrollItems[0].transform.localScale = new Vector3(1,1,0);
			
			if (this.MiddleObject_ != null)
			{
				Vector3 pos = this.myViewCamera.WorldToScreenPoint(this.MiddleObject_.transform.position);
				this.middlePosX = pos.x;
			}
		}
 	}
	
	void Update()
	{
		for (int i = 0; i < this.UIScrollItems.GetLength(0); i++) {
			Vector3 tempPos = this.myViewCamera.WorldToScreenPoint(this.UIScrollItems[i].transform.position);
			// When itemDistance exceeds 10, the 10-pixel window decides. If no item qualifies,
			// curPickItem keeps its last value.
			if (this.ScrollViewDirct == 0 &&
				tempPos.x < middlePosX + this.itemDistance &&
				tempPos.x > middlePosX - this.itemDistance &&
				tempPos.x < middlePosX + 10 &&
				tempPos.x > middlePosX - 10) 
			{
				this.curPickItem = i;
			}
			
		}
		
	}
	
}

// Small working replacement for the NGUI members the game's scripts call: widgets keep what is set on them,
// UIEventListener carries the click and press handlers the host's taps call. Not the NGUI library.
using UnityEngine;

public class UIRect : MonoBehaviour, IStandIn
{
	// The nearest widget or panel among the parents.
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null) return r;
			}
			return null;
		}
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public float alpha = 1f;
	public int depth, width = 100, height = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : UIRect
{
	public Vector4 clipRange;
}

public class UIRoot : MonoBehaviour, IStandIn { }

public class UIButton : MonoBehaviour, IStandIn
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour, IStandIn
{
	public float value;
}

public class UIInput : MonoBehaviour, IStandIn
{
	public string value = "";
}

public class UITweener : MonoBehaviour, IStandIn { }

public class TweenPosition : UITweener
{
	public Vector3 from, to;
}

public class UIEventListener : MonoBehaviour, IStandIn
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

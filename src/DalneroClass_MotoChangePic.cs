using UnityEngine;

public class DalneroClass_MotoChangePic : MonoBehaviour {

	void Start () {

	    string strName = renderer.material.name;
		int index = strName.IndexOf("Shader");
		// Reads the one digit after "Shader": "Shader3" picks AllTexMoto[2]. A non-digit or 0 falls
		// back to the first texture.
		string tempStr = strName.Substring(index + 6, 1);

	    int shaderIndex = 1;
		if (!int.TryParse(tempStr, out shaderIndex) || shaderIndex == 0) {
			shaderIndex = 1;
		}

		renderer.material.mainTexture = DalneroClass_VersionManager.instance.AllTexMoto[shaderIndex - 1];
	}

	void Update () {
	}

}

/*
 * Serializable bag of iTween settings for one step, edited in the Unity inspector. Each value
 * field is paired with a bool named with an Enable suffix, which marks whether that value is
 * switched on. The constructor gives the few enum and string fields explicit starting values.
 */
using UnityEngine;

[System.Serializable]
public class BaseITweenDefaults
{
	public double alpha;
	public bool alphaEnable;
	public double amount;
	public bool amountEnable;
	public Vector3 amountVector3;
	public bool amountVector3Enable;
	public Color argb;
	public bool argbEnable;
	public AudioClip audioclip;
	public bool audioclipEnable;
	public AudioSource audiosource;
	public bool audiosourceEnable;
	public string axis;
	public bool axisEnable;
	public Color color;
	public bool colorEnable;
	public double delay;
	public bool delayEnable;
	public int depth;
	public bool depthEnable;
	public iTween.EaseType easetype;
	public bool easetypeEnable;
	public bool ignoretimescale;
	public bool ignoretimescaleEnable;
	public bool includechildren;
	public bool includechildrenEnable;
	public double islocal;
	public bool islocalEnable;
	public Transform[] line;
	public bool lineEnable;
	public double lookahead;
	public bool lookaheadEnable;
	public Vector3 looktarget;
	public bool looktargetEnable;
	public double looktime;
	public bool looktimeEnable;
	public iTween.LoopType looptype;
	public bool looptypeEnable;
	public bool movetopath;
	public bool movetopathEnable;
	public string namedcolorvalue;
	public bool namedcolorvalueEnable;
	public Transform[] path;
	public bool pathEnable;
	public double percent;
	public bool percentEnable;
	public double pitch;
	public bool pitchEnable;
	public Transform position;
	public bool positionEnable;
	public Transform rotation;
	public bool rotationEnable;
	public Transform scale;
	public bool scaleEnable;
	public Space space;
	public bool spaceEnable;
	public Transform target;
	public bool targetEnable;
	public Texture2D texture;
	public bool textureEnable;
	public string type;
	public bool typeEnable;
	public double time;
	public bool timeEnable;
	public double volume;
	public bool volumeEnable;
	public Vector3 xyz;
	public bool xyzEnable;
	
	/// <summary>
	/// Unity's Space enum has World as its zero value, so without this constructor a new instance
	/// would start in world space. The type string is set to empty so that it is never null after
	/// construction.
	/// </summary>
	public BaseITweenDefaults()
	{
		easetype = iTween.EaseType.linear;
		looptype = iTween.LoopType.none;
		space = Space.Self;
		type = string.Empty;
	}
}

using UnityEngine;

/// <summary>
/// Plays the stumps' break animations; NORMAL stands them up again. The stumps are re-made every
/// ball, so the instance is looked up again once the old one is destroyed.
/// </summary>
public class Stumps : MonoBehaviour
{
	private static Stumps _instance = null;

	public static Stumps SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Stumps)) as Stumps;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Plays the clip named after the animation, when the stumps carry one.
	/// </summary>
	public void play(STUMPS_ANIMATION anim)
	{
		Animation animation = GetComponent<Animation>();
		if (animation != null && animation[anim.ToString()] != null)
			animation.Play(anim.ToString());
	}
}

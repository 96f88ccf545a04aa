/*
 * Shows a hint made of several renderers that fades in, holds, and fades out after StartEffect is
 * called, with UpdateGUI picking its icon and text. Update drives the animation in steps: a timer
 * scaled by speed fires a step each time it passes 0.99, and each step moves alpha by 0.1.
 * ResetEffect makes the hint transparent and rewinds the counters, so it has to run before
 * StartEffect to play the effect again.
 */
using UnityEngine;

public class HintFadeOut : MonoBehaviour
{
	private float timerFadeInFadeOut = 0;
	private float timerFadeStandBy = 0;

	private float fadeOutAlpha = 1;
	private float fadeInAlpha = 0;
	private bool isFadeOut = false;
	private bool isStandByTimer = true;

	private float alpha;

	public float speed = 15;

	public Renderer[] objRenderer;
	public Renderer rendererIcon;
	public TextMesh textHint;

	public Texture2D iconCoins;
	public Texture2D iconDiamonds;
	public Texture2D iconX2Click;
	public Texture2D iconNoVideo;

	public static readonly int TYPE_COINS = 0;
	public static readonly int TYPE_DIAMONDS = 1;
	public static readonly int TYPE_X2_CLICK = 2;
	public static readonly int TYPE_NO_VIDEO = 3;

	private void Start()
	{
		ResetEffect();
	}

	private void Update()
	{
		FadeInFadeOut();
	}

	/// <summary>
	/// A type that matches none of the four constants leaves the icon and text as they were.
	/// </summary>
	public void UpdateGUI(int type)
	{
		if (type == TYPE_COINS)
		{
			rendererIcon.material.mainTexture = iconCoins;
			textHint.text = "+ 5";
		}
		else if (type == TYPE_DIAMONDS)
		{
			rendererIcon.material.mainTexture = iconDiamonds;
			textHint.text = "+ 2";
		}
		else if (type == TYPE_X2_CLICK)
		{
			rendererIcon.material.mainTexture = iconX2Click;
			textHint.text = "+ 10s";
		}
		else if (type == TYPE_NO_VIDEO)
		{
			rendererIcon.material.mainTexture = iconNoVideo;
			textHint.text = "NO VIDEO    ";
		}
	}

	public void ResetEffect()
	{
		timerFadeInFadeOut = 0;
		timerFadeStandBy = 0;

		fadeInAlpha = 0;
		fadeOutAlpha = 1;
		isStandByTimer = true;

		alpha = 0;

		SetObjColor(alpha);
	}

	/// <summary>
	/// Only the alpha changes, so each material keeps its own RGB tint.
	/// </summary>
	private void SetObjColor(float transparency)
	{
		for(int i = 0; i < objRenderer.Length; i++)
		{
			Color color = objRenderer[i].material.color;
			color.a = transparency;

			objRenderer[i].material.color = color;
		}
	}

	public void StartEffect()
	{
		isFadeOut = true;
	}

	private void FadeInFadeOut()
	{
		if(isFadeOut)
		{
			// With speed 15 at 60 frames per second, each frame adds 0.25, so a step fires on
			// every fourth frame; any overshoot is lost when the timer is set back to 0.
			timerFadeInFadeOut += Time.deltaTime * speed;

			if(timerFadeInFadeOut > 0.99f)
			{
				timerFadeStandBy += Time.deltaTime * speed;

				fadeInAlpha += 0.1f;
				alpha = fadeInAlpha;

				SetObjColor(alpha);

				// The hold ends once the fade-in is complete and the hold timer passes 11; that
				// timer only advances on step frames.
				if(fadeInAlpha > 0.99f && timerFadeStandBy > 11) 
				{
					isStandByTimer = false;
				} 
				
				if(fadeInAlpha > 0.99f && !isStandByTimer) 
				{
					fadeOutAlpha -= 0.1f;
					alpha = fadeOutAlpha;
					
					SetObjColor(alpha);

					if(fadeOutAlpha < 0)
					{
						isFadeOut = false;
					}
				}

				timerFadeInFadeOut = 0;
			}
		}
	}

}

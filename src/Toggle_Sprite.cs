/*
 * Flickers the object's sprite in a loop while enabled: after each wait it shows
 * spritesToToggle[1], and after a second wait it returns to spritesToToggle[0] and plays the
 * AudioSource if one is attached. It uses the SpriteRenderer when present and the UI Image
 * otherwise, and it needs at least two sprites.
 */
using UnityEngine;
using System.Collections;

public class Toggle_Sprite : MonoBehaviour {
	
	public Sprite[] spritesToToggle;
	public bool onOffRandomly;
	[Range(0.00f,5.00f)]
	public float onOffAfterTime = 1f ;
	public float minRange = 1f ;
	public float maxRange = 3f ;
	
	
	void OnEnable(){
		
		if(onOffRandomly)
		{
			// The interval is drawn once per enable, so 2.4 s, for example, shows sprite 1 from
			// 2.4 s to 4.8 s, then sprite 0 until 7.2 s.
			onOffAfterTime = Random.Range(minRange,maxRange);
		}
		
		StartCoroutine( Toggle());
	}
	
	void OnDisable(){
		// Else the toggle would run on while disabled, beside the one that the next OnEnable starts.
		StopAllCoroutines();
	}
	
	public IEnumerator Toggle(){
		
		
		while (true) {
			
			yield return new WaitForSeconds(onOffAfterTime);
			
			if(this.gameObject.GetComponent<SpriteRenderer>()==null)
			{
				
				this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[1];
				
				yield return new WaitForSeconds(onOffAfterTime);
				
				this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[0];
				
				if(this.gameObject.GetComponent<AudioSource>()!=null)
				{
					this.gameObject.GetComponent<AudioSource>().Play();
				}
			}else{
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
				
				yield return new WaitForSeconds(onOffAfterTime);
				
				this.gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];
				
				if(this.gameObject.GetComponent<AudioSource>()!=null)
				{
					this.gameObject.GetComponent<AudioSource>().Play();
				}
			}
			
		}
		
		
	}
	
}

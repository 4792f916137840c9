/*
 * Shows one diary page per alien stage: a level title, the stage sprite and a fixed text. SetIndex
 * loads the page index from the saved NowAlien value and must run before SetDiary draws, which is
 * why the game controller sends the two in that order when it opens the diary. NextPage and
 * BackPage step the index with wraparound over the sprite array and then redraw. Pages for stages
 * beyond the saved one stay locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class AEHome_Diary : MonoBehaviour {
	//pic
	public Sprite[] alienImgs;
	
	//text
	public Text TitleText;
	public Text Description;
	
	//alien
	public Image Alien_img;
	
	//index
	private int nowAlien;
	
	void Start () {}
	void Update () {}
	
	
	void SetIndex() {
		nowAlien = PlayerPrefs.GetInt("NowAlien");
	}
	
	void SetDiary() {
		// The title shows the zero-based index plus one, so index 0 reads LEVEL 1.
		TitleText.text = "LEVEL "+(nowAlien+1);
		
		
		// Stages up to the saved one are unlocked and drawn at full color with their text. These
		// texts match the controller's evolution popup by index and must be kept in step with it.
		if(nowAlien <= PlayerPrefs.GetInt("NowAlien")) {
			Alien_img.sprite = alienImgs[nowAlien];
			Alien_img.color = new Vector4(1f,1f,1f,1f);
			
			if(nowAlien == 0){
				Description.text = "Where are the long trip and meteor take me? I have to evolve to survive quickly.";	
			}
			else if(nowAlien == 1){
				Description.text = "My first evolution is come from the DNA of low creature. Its make me full of tentacle.";		  		
			}
			else if(nowAlien == 2) {
				Description.text = "Now I have something called the mouth. It more convenient for consume.";	
			}
			else if(nowAlien == 3) {
				Description.text = "It strange, why did I have a three heads? in spite of creature on Earth do not have three heads yet.";	
			}
			else if(nowAlien == 4) {
				Description.text = "The creatures on this planet can fly with the something called wings. It's even more comfortable to walk.";	
			}
			else if(nowAlien == 5) {
				Description.text = "My fang can release the poison and easier to hunting.";	
			}
			else if(nowAlien == 6) {
				Description.text = "Eating fresh skin creatures on the outside make this body fragile, yet it has a shell to protect.";	
			}
			else if(nowAlien == 7) {
				Description.text = "It strange, why I did not have a wing and still has insect legs.";	
			}
			else if(nowAlien == 8) {
				Description.text = "The fit of creature DNA make a balance and great elegance shape.";	
			}
			else if(nowAlien == 9) {
				Description.text = "I can feel the power and strength of this body. Now, I would have been able to hunt humans.";	
			}
			else if(nowAlien == 10) {
				Description.text = "My brain and intellect developed rapidly but my body is stiff. I must be patient.";	
			}
			else if(nowAlien == 11) {
				Description.text = "After I come out of the pupa. My body is so close with female human and it is a little weak.";	
			}
			else if(nowAlien == 12) {
				Description.text = "In addition to strength, I also have an intelligence. Any creature hardly compare to me.";	
			}
			else if(nowAlien == 13) {
				Description.text = "Arg ............ What happens with my body?  ............... Why is it mess out?";	
			}
			else if(nowAlien == 14) {
				Description.text = "Finally, the DNA of all creatures is match. My body is now the ultimate creature.";	
			}
		}
		else {
			// A stage not reached yet keeps its sprite but is tinted opaque black, which gives a
			// silhouette, and its text is hidden behind question marks.
			Alien_img.sprite = alienImgs[nowAlien];
			Alien_img.color = new Vector4(0f,0f,0f,1f);
			Description.text = "????????????????????????????????????????????????????????????????????????";
		}
		
	}
	
	void NextPage() {
		nowAlien++;
		// Wraps forward: with a 15-sprite array, index 14 becomes 15, which exceeds 14, so it
		// resets to 0.
		if(nowAlien > alienImgs.Length-1) {
			nowAlien = 0;
		}
		SetDiary();
	}
	
	void BackPage() {
		nowAlien--;
		// Wraps backward: from 0 the index becomes -1 and jumps to the last sprite, which is index
		// 14 with 15 sprites.
		if(nowAlien < 0) {
			nowAlien = alienImgs.Length-1;
		}
		SetDiary();
	}
}

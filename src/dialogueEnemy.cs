/*
 * Gives an enemy a speech bubble. Start creates an "enemy/dialogue" object and may give it a
 * random line. Each frame, Update either keeps the bubble above the enemy and facing the camera,
 * or removes it when no line was chosen. In both cases the component finally removes itself from
 * the enemy, which stops further updates.
 */
using UnityEngine;

public class dialogueEnemy : MonoBehaviour {

	private GameObject dialogue;				//方塊(對話框)
	private GameObject _dialogue;

	private UILabel _dialogueLabel;

	private int random;
	private float t;

	public float Hight = 3;							//對話加高
	
    void Start()
	{
		//取得方塊模型
		dialogue = Resources.Load("enemy/dialogue") as GameObject;
		
		//讀取方塊
		_dialogue = Object.Instantiate(dialogue, this.transform.position, this.transform.rotation) as GameObject;
		
		//載入字串物件
		_dialogueLabel = _dialogue.GetComponentInChildren<UILabel>();
		
		//亂數
		random = Random.Range (1, 45);
		
		//隨機對話
		if (random == 1) { _dialogueLabel.text ="就不能偷閒下嗎";}
		if (random == 2) {_dialogueLabel.text ="看我宰了這渾球";}
		if (random == 3) {_dialogueLabel.text ="盡快通知首領！";}
		if (random == 4) {_dialogueLabel.text ="注意！有敵襲！";}
		if (random == 5) {_dialogueLabel.text ="當小兵有夠可憐";}
		if (random == 6) {_dialogueLabel.text ="午覺都還沒睡啊";}
		if (random == 7) {_dialogueLabel.text ="啊啊啊啊啊啊～";}
		if (random == 8) {_dialogueLabel.text ="糟了有入侵者！";}
		if (random == 9) {_dialogueLabel.text ="夠了！別來了！";}
		if (random == 10) {_dialogueLabel.text ="又是這隻綠丸子";}
		if (random == 11) {_dialogueLabel.text ="午餐還沒吃完啦";}
		if (random == 12) {_dialogueLabel.text ="這小子交給我們";}
		if (random == 13) {_dialogueLabel.text ="糟了糟了糟了！";}
		if (random == 14) {_dialogueLabel.text ="進來就別想出去";}
		if (random == 15) {_dialogueLabel.text ="大伙們圍住他！";}
		if (random == 16) {_dialogueLabel.text ="可別小看我們！";}
		if (random == 17) {_dialogueLabel.text ="首領會殺了你！";}
		if (random == 18) {_dialogueLabel.text ="嗚嗚～不想打架";}
		if (random == 19) {_dialogueLabel.text ="你不要逼我喔！";}
		if (random == 20) {_dialogueLabel.text ="警告你不要前進";}
		if (random == 21) {_dialogueLabel.text ="我說了叫你停下";}
		if (random == 22) {_dialogueLabel.text ="不想死的話快滾";}
		if (random == 23) {_dialogueLabel.text ="告訴你我很兇！";}
		if (random == 24) {_dialogueLabel.text ="想被我打成泥嗎";}
		if (random == 25) {_dialogueLabel.text ="首領要生氣囉！";}
		if (random == 26) {_dialogueLabel.text ="前鋒小隊迎戰！";}
		if (random == 27) {_dialogueLabel.text ="請不要再往前了";}
		if (random == 28) {_dialogueLabel.text ="拜託別殺了我！";}
		if (random == 29) {_dialogueLabel.text ="快傳話給五小隊";}
		if (random == 30) {_dialogueLabel.text ="你逃不出去了！";}
    }

    void Dialogue()
    {
        // Hight lifts the bubble above the enemy's pivot; with the default 3, an enemy at y 1
        // shows its bubble at y 4.
        _dialogue.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + Hight, this.transform.position.z);
        // Copying the camera's rotation keeps the bubble flat to the screen.
        _dialogue.transform.rotation = Camera.main.transform.rotation;
        t += Time.deltaTime;
        // After 3.9 s the component destroys itself, so the bubble stops following the enemy.
        if (t > 3.9f)
        {
            Destroy(this.gameObject.GetComponent<dialogueEnemy>());
        }
    }

    void Update()
    {
        // Random.Range with int bounds excludes the upper one, so random is 1 to 44. Only values 1
        // to 30 receive a line. For 31 to 44 the label is never set, and both the bubble and the
        // component are destroyed in the first frame.
        if(random < 31){
        Dialogue();
        }
        else{
            Destroy(_dialogue);
            Destroy(this.gameObject.GetComponent<dialogueEnemy>());
        }
    }
}

/*
 * Runs the in-game quiz popup. setQuizPopup fills the popup from a randomly chosen quiz config and
 * shows the ice-covered answer object. animateIceBroken drives a chain of NGUI tweens whose finish
 * handlers are found by method name, IceDisappear and then FinishPosition, which swaps the ice
 * object for the popup answer object and calls doSomethingAfterIceBroken. The result coroutines
 * flash a correct or wrong sprite pair for showQuizResultTime seconds and must be started with
 * StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class QuizControl : MonoBehaviour {


    public DoSomethingAfterIceBroken doSomethingAfterIceBroken;

    public GameObject QuizPopup;
    public GameObject QuizResult;
    public GameObject QuizAnswerObjectWithIce;
    public GameObject QuizAnswerObjectForPopupPrefab;
    public GameObject QuizAnswerObjectForPopupOnGame;

    public UISprite QuizBG;
    public UILabel QuizCountNumber;
    public UILabel Quiztext;
    public UISprite QuizCorrect;
    public UISprite QuizCorrectExplainResult;
    public UISprite QuizWrong;
    public UISprite QuizWrongExplainResult;
    public UISprite QuizIceSprite;

    public float iceBrokenYPosition;

    public float showQuizResultTime = 1f;

    public float iceFallingSpeed = 0.3f;

    public QuizConfigData quizData = new QuizConfigData();

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
    }


    public void setQuizPopup()
    {
        //using dictionary
        int randNum = Random.Range(0, LoadConfigMgr.Instance.mQuizConfigData.Count);
        // Random.Range with ints excludes the upper bound, so randNum runs from 0 to Count-1 and
        // the quiz keys are expected to be exactly those values; a missed key makes TryGetValue
        // set quizData to null.
        LoadConfigMgr.Instance.mQuizConfigData.TryGetValue(randNum, out quizData);

        // A '#' in quiz text marks a line break.
        Quiztext.text = quizData.quizText.Replace("#", "\n");
        Quiztext.supportEncoding = true;

        // The counter label is always "Quiz5".
        QuizCountNumber.text = string.Format("Quiz{0}", System.Convert.ToString(5));

        QuizPopup.SetActive(true);

        this.QuizAnswerObjectWithIce.GetComponent<QuizAnswerObjectWithIce>().setAnswerObjectType(quizData.AnswerObjectType);

        this.QuizAnswerObjectWithIce.SetActive(true);
        
        if (AudioManager.SharedInstance != null)
            AudioManager.SharedInstance.PlaySound(AudioManager.Sound_List.Funny_Quiz, false, 1f, 1f, false);

    }



    public void animateIceBroken()
    {
        Debug.Log("animateIceBroken");
        // The target y is 275 above minus the screen height, so a 1080 pixel screen gives -805.
        iceBrokenYPosition = -Screen.height + 275f;

        TweenPosition tp = TweenPosition.Begin(QuizAnswerObjectWithIce, iceFallingSpeed, new Vector3(0f, iceBrokenYPosition, 0f));
        tp.method = UITweener.Method.BounceOut;
        tp.eventReceiver = gameObject;
        // callWhenFinished names the handler as a string on eventReceiver, so renaming
        // IceDisappear or FinishPosition breaks the chain.
        tp.callWhenFinished = "IceDisappear";
    }

    void IceDisappear(UITweener tween)
    {
        Debug.Log("IceDisappear");
        TweenAlpha tc = TweenAlpha.Begin(QuizIceSprite.gameObject, 0.3f, 0f);
        tc.eventReceiver = gameObject;
        tc.callWhenFinished = "FinishPosition";
    }

    void FinishPosition(UITweener tween)
    {
        Debug.Log("FinishPosition");
        if (QuizAnswerObjectForPopupOnGame == null)
        {
            // The popup answer object is instantiated from the prefab once and reused by
            // reactivation on later quizzes.
            QuizAnswerObjectForPopupOnGame = (GameObject)Instantiate(QuizAnswerObjectForPopupPrefab);
        }
        else
        {
            QuizAnswerObjectForPopupOnGame.SetActive(true);
        }

        this.QuizAnswerObjectWithIce.SetActive(false);

        if (doSomethingAfterIceBroken != null)
        {
            doSomethingAfterIceBroken();
        }
        // This destroys the finished TweenAlpha component on the ice sprite, not the sprite
        // itself.
        Destroy(tween);
    }

    public IEnumerator showQuizCorrect()
    {     
        QuizCorrect.gameObject.SetActive(true);
        QuizCorrectExplainResult.gameObject.SetActive(true);
        yield return new WaitForSeconds(showQuizResultTime);
        QuizCorrect.gameObject.SetActive(false);
        QuizCorrectExplainResult.gameObject.SetActive(false);
    }

    public IEnumerator showQuizWrong()
    {
        QuizWrong.gameObject.SetActive(true);
        QuizWrongExplainResult.gameObject.SetActive(true);
        yield return new WaitForSeconds(showQuizResultTime);
        QuizWrong.gameObject.SetActive(false);
        QuizWrongExplainResult.gameObject.SetActive(false);
    }



    public delegate void DoSomethingAfterIceBroken();

}

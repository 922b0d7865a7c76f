/*
 * Runs a cake-decorating scene: the player taps buttons that spawn sprites at the tap point and
 * hop them onto the cake, and a Next button walks through the building stages before the cake can
 * be eaten bite by bite. Change_Base, Change_Line, Change_Front and Create_Candle each spawn a
 * piece into MyObj, set Create_One, and start a jump tween. When the jump lands, its DoFalse
 * callback layers the piece, deletes the older siblings under the same parent, and clears
 * Create_One. The DoFalse callbacks and Click_Cream clear Do_* flags, which Update reads to slide
 * Next back on screen. Click_Next uses Count to step through the stages. Once eating is enabled,
 * 30 bites bring in the replay, home, rate and eat-again buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Scene6 : MonoBehaviour
{
	public GameObject   Cake1, Cake2, Cake3;
    /// <summary>
    /// Indexed by the 1-based cake values in GameManager, so value 1 picks CakeSp[0].
    /// </summary>
    public Sprite[] CakeSp;
    /// <summary>
    /// Prefab arrays here are indexed by the button argument minus one, so the UI passes 1-based
    /// numbers.
    /// </summary>
    public GameObject[] BaseSp;
    public GameObject BgSc, Bag, Next, Panel,BFly,Replay,Home,Rate,Eat_Again,Eat,Eat_Mask;
    private Vector3 Position;
    public GameObject[] Panels,Lines,Fronts,Candles,Cream;
    private GameObject MyObj;
    /// <summary>
    /// True while a base, stripe, front or candle is in its jump. Taps on those buttons are ignored
    /// until the landing callback clears it, so MyObj always points at the one piece in flight.
    /// </summary>
    private bool Create_One;
    /// <summary>
    /// Cake tier (1 to 3) that new stripes and fronts go to. It stays 0 until Click_Next first
    /// runs, so Change_Line and Change_Front do nothing before then.
    /// </summary>
    private int Select_One;
    // The tier of the stripe or front in flight; Click_Next may move Select_One on before it lands.
    private int Jump_One;
    private bool One,Two,Three;
    private int Creams;
    private bool Create_Cream;
    /// <summary>
    /// Stage counter for Click_Next. It goes 0 to 5 and then stays at 5.
    /// </summary>
    private int Count;
    /// <summary>
    /// Most of these flags mean "not done yet" while true. A callback sets one false when its step
    /// is finished, and Update turns pairs of false flags into the Next button's return.
    /// </summary>
    private bool Do_One,Do_Two,Do_Three,Do_Four,Do_Five,Do_Cream,Do_Candle,Eat_It;
    /// <summary>
    /// Bites taken. Update shows the end buttons at exactly 30 and then sets 31 so they are shown
    /// once.
    /// </summary>
    private int Count_eat;
    // Start is called before the first frame update
    void Start()
    {
        Create_One = false;
        One = true;
        Two = true;
        Three = true;
        Select_One = 0;
        Creams = 0;
        Create_Cream = true;

        Do_One = false;
        Do_Two = true;
        Do_Three = true;
        Do_Four = true;
        Do_Five = true;
        Eat_It = true;
        Count = 0;
        Do_Cream = true;
        Do_Candle = true;
        Count_eat = 0;
        // This pulse and the loops below repeat forever (-1 loops) and yoyo back and forth, so
        // they run for the life of the scene.
        Next.transform.DOScale(new Vector3(0.95f,0.95f,0), 0.7f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.OutBack);
        GameObject.Find("Cake_1").GetComponent<SpriteRenderer>().sprite = CakeSp[GameManager.Instance.Cake1_Val - 1];
        GameObject.Find("Cake_2").GetComponent<SpriteRenderer>().sprite = CakeSp[GameManager.Instance.Cake2_Val - 1];
        GameObject.Find("Cake_3").GetComponent<SpriteRenderer>().sprite = CakeSp[GameManager.Instance.Cake3_Val - 1];
        GameObject.Find("Base1").transform.DOMove(new Vector3(0.16f,-1.31f,0), 0.5f).SetDelay(0.4f).SetEase(Ease.OutBounce);
        GameObject.Find("Move_S").GetComponent<AudioSource>().Play();
        // Disables Button2 through Button5 (i runs 2 to 5). Click_Next enables them stage by
        // stage.
        for (int i = 2; i < 6; i++)
        {
            GameObject.Find("Button" + i).GetComponent<Button>().interactable = false;
        }
        Eat.transform.DOScale(new Vector3(1.2f, 1.2f, 0), 0.5f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.OutBack);
        Replay.transform.DORotate(new Vector3(0f,0f,10f),0.7f,RotateMode.Fast).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.InBounce);
        Home.transform.DORotate(new Vector3(0f,0f,-10f),0.6f,RotateMode.Fast).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.Linear);
        Rate.transform.DORotate(new Vector3(0f,0f,15f),0.5f,RotateMode.Fast).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.OutBack);
        Eat_Again.transform.DORotate(new Vector3(0f,0f,30f),0.9f,RotateMode.Fast).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.InBounce);
    }
    /// <summary>
    /// Shows only panel one-1 (1-based) of the five, then slides Bag off to x 7.
    /// </summary>
    public void Click_One(int one)
    {
        for (int i = 0; i < 5; i++)
        {
            Panels[i].SetActive(false);
        }
        Panels[one-1].SetActive(true);
        Bag.transform.DOMove(new Vector3(7f,-0.22f,0f), 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();
    }
    public void Change_Base(int Base)
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Position = new Vector3(ray.origin.x,ray.origin.y,0f);
        // A tap while another piece is still jumping does nothing. Create_One is cleared only in
        // DoFalse.
        if(!Create_One)
        {
            MyObj=Instantiate(BaseSp[Base-1],Position,Quaternion.identity);
            MyObj.transform.DOJump(new Vector3(0.16f,-1.31f,0f), 2f, 1, 0.5f).OnComplete(DoFalse);
            MyObj.transform.DOScale(new Vector3(1f,1f,0f), 0.5f).SetEase(Ease.Linear);
            // SetParent adds the new base as the last child of "Base". DoFalse counts on that to
            // keep it.
            MyObj.transform.SetParent(GameObject.Find("Base").transform);
            GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
            Create_One = true;
        }
    }
    /// <summary>
    /// Keeps only the newest base. The loop stops at childCount-1, so with 3 children it destroys
    /// indices 0 and 1 and keeps index 2. Destroy is deferred to the end of the frame, so
    /// childCount and the indices do not shift during the loop.
    /// </summary>
    void DoFalse()
    {
        // Sorting order 3 puts the base under the fronts (6, 8, 10), the stripes (7, 9, 11) and
        // the candle (14).
        MyObj.GetComponent<SpriteRenderer>().sortingOrder=3;
        for (int i = 0; i < GameObject.Find("Base").transform.childCount-1; i++)
        {
            Destroy(GameObject.Find("Base").transform.GetChild(i).gameObject);
        }
        Create_One = false;
        Next.transform.DOMove(new Vector3(3.87f,2.17f,0), 0.5f).SetEase(Ease.OutBack);
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
    }
    public void Change_Line(int line)
    {
        if(Select_One>0)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Position = new Vector3(ray.origin.x,ray.origin.y,0f);
            if(!Create_One)
            {
                // Each higher tier gets a higher landing point and a smaller scale (1, 0.85,
                // 0.67), matching the stacked cake layers.
                if(Select_One==1)
                {
                    MyObj=Instantiate(Lines[line-1],Position,Quaternion.identity);
                    MyObj.transform.DOJump(new Vector3(0.15f,-1.25f,0f), 2f, 1, 0.5f).OnComplete(DoFalse1);
                    MyObj.transform.DOScale(new Vector3(1f,1f,0f), 0.5f).SetEase(Ease.Linear);
                    MyObj.transform.SetParent(GameObject.Find("Line1").transform);
                }
                else if(Select_One==2)
                {
                    MyObj=Instantiate(Lines[line-1],Position,Quaternion.identity);
                    MyObj.transform.DOJump(new Vector3(0.153f,-0.283f,0f), 2f, 1, 0.5f).OnComplete(DoFalse1);
                    MyObj.transform.DOScale(new Vector3(0.85f,0.85f,0f), 0.5f).SetEase(Ease.Linear);
                    MyObj.transform.SetParent(GameObject.Find("Line2").transform);
                }
                else if(Select_One==3)
                {
                    MyObj=Instantiate(Lines[line-1],Position,Quaternion.identity);
                    MyObj.transform.DOJump(new Vector3(0.158f,0.586f,0f), 2f, 1, 0.5f).OnComplete(DoFalse1);
                    MyObj.transform.DOScale(new Vector3(0.67f,0.67f,0f), 0.5f).SetEase(Ease.Linear);
                    MyObj.transform.SetParent(GameObject.Find("Line3").transform);
                }
                // Jump_One is set here, after the tween is created. The OnComplete callback only
                // fires half a second later, so it reads this value.
                Jump_One = Select_One;
                Create_One = true;
                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();
            }
        }
    }
    /// <summary>
    /// Layers and keeps only the newest stripe on the tier it was launched for. Stripes sort one
    /// above that tier's front (7 over 6, 9 over 8, 11 over 10), and higher tiers sort above lower
    /// ones.
    /// </summary>
    void DoFalse1()
    {
        if(Jump_One==1)
        {
            MyObj.GetComponent<SpriteRenderer>().sortingOrder=7;
            for (int i = 0; i < GameObject.Find("Line1").transform.childCount-1; i++)
            {
                Destroy(GameObject.Find("Line1").transform.GetChild(i).gameObject);
            }
            // Do_One makes the first tier-1 stripe bring Next back only once. A tier-1 front, by
            // contrast, brings Next back on every landing in DoFalse2.
            if(!Do_One)
            {
                Next.transform.DOMove(new Vector3(3.87f,2.17f,0), 0.5f).SetEase(Ease.OutBack);
                Do_One = true;
            }
        }
        else if(Jump_One==2)
        {
             MyObj.GetComponent<SpriteRenderer>().sortingOrder=9;
             for (int i = 0; i < GameObject.Find("Line2").transform.childCount-1; i++)
            {
                Destroy(GameObject.Find("Line2").transform.GetChild(i).gameObject);
            }
            // Tier 2 needs both a stripe (Do_Two) and a front (Do_Three) before Update brings Next
            // back. Tier 3 pairs Do_Four with Do_Five in the same way.
            Do_Two  = false;
        }
        else if(Jump_One==3)
        {
            MyObj.GetComponent<SpriteRenderer>().sortingOrder=11;
             for (int i = 0; i < GameObject.Find("Line3").transform.childCount-1; i++)
            {
                Destroy(GameObject.Find("Line3").transform.GetChild(i).gameObject);
            }
            Do_Four  = false;
        }
        Create_One = false;
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S2").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Sets the active tier and clears the matching one of One, Two, Three while resetting the
    /// other two to true. A value outside 1 to 3 leaves all three true.
    /// </summary>
    void Check_One(int select)
    {
        Select_One = select;
        One = true;
        Two = true;
        Three = true;
        switch(select)
        {
            case 1:
                One = false;
                break;
            case 2:
                Two = false;
                break;
            case 3:
                Three = false;
                break;
        }
    }
    /// <summary>
    /// Works like Change_Line, but for fronts, which land lower on each tier and are sorted just
    /// below that tier's stripe.
    /// </summary>
    public void Change_Front(int frnt)
    {
        if(Select_One>0)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Position = new Vector3(ray.origin.x,ray.origin.y,0f);
            if(!Create_One)
            {
                if(Select_One==1)
                {
                    MyObj=Instantiate(Fronts[frnt-1],Position,Quaternion.identity);
                    MyObj.transform.DOJump(new Vector3(0.163f,-0.579f,0f), 2f, 1, 0.5f).OnComplete(DoFalse2);
                    MyObj.transform.DOScale(new Vector3(1f,1f,0f), 0.5f).SetEase(Ease.Linear);
                    MyObj.transform.SetParent(GameObject.Find("Frnt1").transform);
                }
                else if(Select_One==2)
                {
                    MyObj=Instantiate(Fronts[frnt-1],Position,Quaternion.identity);
                    MyObj.transform.DOJump(new Vector3(0.163f,0.277f,0f), 2f, 1, 0.5f).OnComplete(DoFalse2);
                    MyObj.transform.DOScale(new Vector3(0.85f,0.8f,0f), 0.5f).SetEase(Ease.Linear);
                    MyObj.transform.SetParent(GameObject.Find("Frnt2").transform);
                }
                else if(Select_One==3)
                {
                    MyObj=Instantiate(Fronts[frnt-1],Position,Quaternion.identity);
                    MyObj.transform.DOJump(new Vector3(0.155f,1.077f,0f), 2f, 1, 0.5f).OnComplete(DoFalse2);
                    MyObj.transform.DOScale(new Vector3(0.67f,0.7f,0f), 0.5f).SetEase(Ease.Linear);
                    MyObj.transform.SetParent(GameObject.Find("Frnt3").transform);
                }
                Jump_One = Select_One;
                Create_One = true;
                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();
            }
        }
    }
    /// <summary>
    /// The tier-1 front moves Next back directly. Tiers 2 and 3 only clear their flag and leave the
    /// decision to Update.
    /// </summary>
    void DoFalse2()
    {
        if(Jump_One==1)
        {
            MyObj.GetComponent<SpriteRenderer>().sortingOrder=6;
             for (int i = 0; i < GameObject.Find("Frnt1").transform.childCount-1; i++)
            {
                Destroy(GameObject.Find("Frnt1").transform.GetChild(i).gameObject);
            }
            Next.transform.DOMove(new Vector3(3.87f,2.17f,0), 0.5f).SetEase(Ease.OutBack);
        }
        else if(Jump_One==2)
        {
            MyObj.GetComponent<SpriteRenderer>().sortingOrder=8;
              for (int i = 0; i < GameObject.Find("Frnt2").transform.childCount-1; i++)
            {
                Destroy(GameObject.Find("Frnt2").transform.GetChild(i).gameObject);
            }
            Do_Three  = false;
        }
        else if(Jump_One==3)
        {
            MyObj.GetComponent<SpriteRenderer>().sortingOrder=10;
             for (int i = 0; i < GameObject.Find("Frnt3").transform.childCount-1; i++)
            {
                Destroy(GameObject.Find("Frnt3").transform.GetChild(i).gameObject);
            }
            Do_Five  = false;
        }
        Create_One = false;
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S2").GetComponent<AudioSource>().Play();
    }
    public void Create_Candle(int Candle)
    {
        if(!Create_One)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Position = new Vector3(ray.origin.x,ray.origin.y,0f);
            MyObj=Instantiate(Candles[Candle-1],Position,Quaternion.identity);
            // The candle lands at y about 2.1, above the cream's landing y of 1.32.
            MyObj.transform.DOJump(new Vector3(0.065651f,2.099607f,0f), 2f, 1, 0.5f).OnComplete(DoFalse3);
            MyObj.transform.DOScale(new Vector3(1f,1f,0f), 0.5f).SetEase(Ease.Linear);
            MyObj.transform.SetParent(GameObject.Find("Candle").transform);
            Create_One = true;
            GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Keeps the newest candle at sorting order 14, the highest order set in this class.
    /// </summary>
    void DoFalse3()
    {
        MyObj.GetComponent<SpriteRenderer>().sortingOrder=14;
        for (int i = 0; i < GameObject.Find("Candle").transform.childCount-1; i++)
        {
            Destroy(GameObject.Find("Candle").transform.GetChild(i).gameObject);
        }
        // Next returns in Update only once both this flag and Do_Cream are false, so the player
        // must place at least one candle and one cream.
        Do_Candle = false;
        Create_One = false;
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S2").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Create_One does not guard creams, and no callback deletes older ones, so every tap adds
    /// another cream on top under "Creams". The cream keeps out of MyObj, which a candle in flight
    /// still needs for DoFalse3.
    /// </summary>
    public void Click_Cream(int cream)
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Position = new Vector3(ray.origin.x,ray.origin.y,0f);
        GameObject go=Instantiate(Cream[cream-1],Position,Quaternion.identity);
        go.transform.DOJump(new Vector3(0.065651f,1.32f,0f), 2f, 1, 0.5f);
        go.transform.DOScale(new Vector3(1f,1f,0f), 0.5f).SetEase(Ease.Linear);
        go.transform.SetParent(GameObject.Find("Creams").transform);
        GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();
        Do_Cream = false;

    }
    /// <summary>
    /// Runs one stage per call, then always hides Next by moving it to x 9.87 and hides all five
    /// panels. The piece callbacks and Update later bring Next back to x 3.87.
    /// </summary>
    void Click_Next()
    {
        // Stage 0 raises the first cake layer, makes tier 1 the target, and enables Button2.
        if (Count == 0)
        {
            Panels[0].SetActive(false);
            GameObject.Find("Button2").GetComponent<Button>().interactable = true;
            GameObject.Find("Button11").GetComponent<Button>().interactable = false;
            GameObject.Find("Cake_1").transform.DOMove(new Vector3(0.16f,-0.58f,0f), 0.3f).SetEase(Ease.OutBack);
            Select_One = 1;
            Count++;
        }
        else if (Count == 1)
        {
            GameObject.Find("Button3").GetComponent<Button>().interactable = true;
            GameObject.Find("Cake_1").transform.DOMove(new Vector3(0.16f,-0.58f,0f), 0.3f).SetEase(Ease.OutBack);
            Count++;
        }
        else if (Count == 2)
        {
            GameObject.Find("Button3").GetComponent<Button>().interactable = true;
            GameObject.Find("Cake_2").transform.DOMove(new Vector3(0.16f,0.2800001f,0f), 0.3f).SetEase(Ease.OutBack);
            Select_One = 2;
            Count++;
        }
        else if (Count == 3)
        {
            GameObject.Find("Button3").GetComponent<Button>().interactable = true;
            GameObject.Find("Cake_3").transform.DOMove(new Vector3(0.16f,1.09f,0f), 0.3f).SetEase(Ease.OutBack);
            Select_One = 3;
            Count++;
        }
        else if (Count == 4)
        {
            GameObject.Find("Button2").GetComponent<Button>().interactable = false;
            GameObject.Find("Button3").GetComponent<Button>().interactable = false;
            Panels[2].SetActive(false);
            Panels[3].SetActive(false);
            GameObject.Find("Button4").GetComponent<Button>().interactable = true;
            GameObject.Find("Button5").GetComponent<Button>().interactable = true;
            GameObject.Find("Cake_3").transform.DOMove(new Vector3(0.16f,1.09f,0f), 0.3f).SetEase(Ease.OutBack);
            Select_One = 3;
            Count++;
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                Panels[i].SetActive(false);
            }
            BgSc.SetActive(false);
            Panel.SetActive(false);
            Create_Cream=true;
            Eat_It=false;
            BFly.SetActive(false);
            Eat.transform.DOMove(new Vector3(0f,0.66f,-1f), 0.3f).SetEase(Ease.OutBack);
            GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
        }
        Next.transform.DOMove(new Vector3(9.87f,2.17f,0f), 0.2f).SetEase(Ease.OutBack);
        for (int i = 0; i < 5; i++)
        {
            Panels[i].SetActive(false);
        }
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Slides the four end buttons off screen, resets the bite count and removes every bite mask
    /// (no -1 here, so none are kept). Eat_It stays false, so eating can start over, and 30 more
    /// bites show the buttons again.
    /// </summary>
    void Eat_Again1()
    {
        Replay.transform.DOMove(new Vector3(-7f,2.21f,-1f), 0.3f).SetEase(Ease.OutBack);
        Home.transform.DOMove(new Vector3(-0.5f,6.21f,-1f), 0.3f).SetEase(Ease.OutBack);
        Rate.transform.DOMove(new Vector3(0.63f,6.21f,-1f), 0.3f).SetEase(Ease.OutBack);
        Eat_Again.transform.DOMove(new Vector3(7.84f,2.21f,-1f), 0.3f).SetEase(Ease.OutBack);
        Count_eat = 0;
        for (int i = 0; i < GameObject.Find("Masks").transform.childCount; i++)
        {
            Destroy(GameObject.Find("Masks").transform.GetChild(i).gameObject);
        }
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Waits half a second after the click sound, then loads the scene at build index 2. Click_Home
    /// does the same with index 1.
    /// </summary>
    IEnumerator Click_Replay()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(2);
    }
    IEnumerator Click_Home()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(1);
    }
    IEnumerator Click_Rate()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        // Opens the URL held in AdsIds.appId.
        Application.OpenURL(AdsIds.appId);
    }
    // Update is called once per frame
    void Update()
    {
        // Setting Do_Two back to true stops this tween from being restarted every frame. It fires
        // again only when another tier-2 stripe lands while Do_Three is still false.
        if(!Do_Two && !Do_Three)
        {
            Next.transform.DOMove(new Vector3(3.87f,2.17f,0), 0.5f).SetEase(Ease.OutBack);
            Do_Two = true;
        }
        if(!Do_Four && !Do_Five)
        {
            Next.transform.DOMove(new Vector3(3.87f,2.17f,0), 0.5f).SetEase(Ease.OutBack);
            Do_Four = true;
        }
        if(!Do_Cream && !Do_Candle)
        {
            Next.transform.DOMove(new Vector3(3.87f,2.17f,0), 0.5f).SetEase(Ease.OutBack);
            Do_Cream = true;
        }
        // The staggered delays, from 0.3 to 1 second, bring the four buttons in one after another.
        if(Count_eat==30)
        {
            Replay.transform.DOMove(new Vector3(-2f,2.21f,-1f),0.5f).SetEase(Ease.OutBack).SetDelay(0.3f);
            Home.transform.DOMove(new Vector3(-0.59f,2.21f,-1f),0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
            Rate.transform.DOMove(new Vector3(0.63f,2.21f,-1f),0.5f).SetEase(Ease.OutBack).SetDelay(0.8f);
            Eat_Again.transform.DOMove(new Vector3(1.84f,2.21f,-1f),0.5f).SetEase(Ease.OutBack).SetDelay(1f);
            Count_eat = 31;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Position = new Vector3(ray.origin.x,ray.origin.y,0f);
            // Bites count only when the tap's ray origin falls inside this rectangle, with x
            // between -1.88 and 2.08 and y between -1.52 and 3.15.
            if(ray.origin.x>-1.88f && ray.origin.x<2.08f && ray.origin.y>-1.52f && ray.origin.y<3.15f)
            {
                if(!Eat_It)
                {
                    // Each bite leaves a mask sprite under "Masks" at the tap point. Eat_Again1
                    // clears them.
                    GameObject go=Instantiate(Eat_Mask,Position,Quaternion.identity);
                    go.transform.SetParent(GameObject.Find("Masks").transform);
                    // Checking isPlaying keeps rapid taps from restarting the eating sound before
                    // it finishes.
                    if(!GameObject.Find("Eat_S").GetComponent<AudioSource>().isPlaying)
                    {
                    GameObject.Find("Eat_S").GetComponent<AudioSource>().Play();
                    }
                    // The first bite slides the Eat prompt up to y 7. Later bites move it to the
                    // same place.
                    Eat.transform.DOMove(new Vector3(0f,7f,-1f), 0.3f).SetEase(Ease.OutBack);
                    Count_eat++;
                }
            }
        }
    }
}

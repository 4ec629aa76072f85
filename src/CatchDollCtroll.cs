using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CatchDollCtroll : MonoBehaviour
{
    private Transform dollParent;
    private GameObject claw;
    private GameObject line;

    // 开启动画
    private GameObject lightObj;
    private GameObject lightBar;
    private GameObject bg_Bright;
    private GameObject rabbitEyes;

    // 中奖动画
    private GameObject doubleShow;

    // 次数
    private GameObject openShow;
    private GameObject oneNum;
    private GameObject tenNum;

    // 剩余
    private GameObject residueOne;
    private GameObject residueTen;

    private Dictionary<int, GameObject> dollPrefabDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// World-space drop points for left and right dolls.
    /// </summary>
    private Vector3 born1 = new Vector3(1.8f, -0.53f, 0);
    private Vector3 born2 = new Vector3(5f, -0.53f, 0);
    private Vector3 bottomBorn = new Vector3(-6.7f, 0.22f, 0);
    private DollTrigger dollTrigger;
    private ClawControl clawControl;

    // 开奖次数
    private int dollNum;
    private System.Random random = new System.Random(GameUtils.GetRandomSeed());
    private Animator lightBarAni;

    public void Init()
    {
        for (int i = 0; i < 6; i++)
        {
            GameObject go = ResourcesLoader.Load<GameObject>("Kursaal/DollItem" + i);        
            if(go != null)
            {
                dollPrefabDic.Add(i, go);
            }
        }

        line = GameUtils.FindDeepChild(gameObject, "DollBoard").gameObject;
        dollParent = GameUtils.FindDeepChild(gameObject, "DollParent").transform;
        claw = GameUtils.FindDeepChild(gameObject, "Claw").gameObject;
        lightObj = GameUtils.FindDeepChild(gameObject, "Light").gameObject;

        lightBar = GameUtils.FindDeepChild(gameObject, "LightBar").gameObject;
        bg_Bright = GameUtils.FindDeepChild(gameObject, "Bg_Bright").gameObject;
        rabbitEyes = GameUtils.FindDeepChild(gameObject, "CloseEyes").gameObject;

        doubleShow = GameUtils.FindDeepChild(gameObject, "Double").gameObject;

        openShow = GameUtils.FindDeepChild(gameObject, "Open").gameObject;
        oneNum = GameUtils.FindDeepChild(gameObject, "One").gameObject;
        tenNum = GameUtils.FindDeepChild(gameObject, "Ten").gameObject;

        residueOne = GameUtils.FindDeepChild(gameObject, "ResidueOne").gameObject;
        residueTen = GameUtils.FindDeepChild(gameObject, "ResidueTen").gameObject;


        lightBarAni = lightBar.GetComponent<Animator>();

        dollTrigger = GameUtils.FindDeepChild<DollTrigger>(gameObject, "DollTrigger", true);

        Singleton<EventManager>.Instance.AddEventListener(EventId.CheckCatchOver, CheckCurClawDoll);
        
        clawControl = claw.GetComponent<ClawControl>();
        // Adds the claw script when the prefab lacks one, so OnInit always has a target.
        if (clawControl == null)
        {
            clawControl = claw.AddComponent<ClawControl>();
        }
        clawControl.OnInit();
        
        // The machine starts closed until OpenMachi is called.
        DollMachiState();
    }

    public void OpenMachi()
    {
        DollMachiState(true);
        dollNum = 0;
        // DollMachiState(true) sets the remaining count to 0 first, so the real count must be
        // applied after it.
        ChangeResidueCount(MainCtroller._instance.kursaalManager.kursaalInfo.u_clawcount);
    }

    public void Begin()
    {
        clawControl.Begin();
    }


    public void Catch()
    {
        clawControl.Catch();
    }

    public void DollMachiState(bool state = false)
    {
        // 主界面点击开启按钮时
        // 开灯光效果， 抓取次数标识开启，放开死死的鼠标摇杆
        // 关闭时， 灯光动画关闭，抓取次数标识关闭，鼠标摇杆死死的无法选择
        lightBar.SetActive(state);
        bg_Bright.SetActive(state);
        rabbitEyes.SetActive(!state);
        openShow.SetActive(state);
        oneNum.SetActive(state);
        residueOne.SetActive(state);
        if (!state)
        {
            lightObj.transform.DOLocalMoveY(3.53f, 0.3f);
            // Closing resets the win count so a reopened machine starts from 0.
            dollNum = 0;
            tenNum.SetActive(state);
            residueTen.SetActive(state);
        }
        else
        {
            lightObj.transform.DOLocalMoveY(3.22f, 0.3f);            
            lightBarAni.SetBool("IsStart", true);
            // IsStart stays true for only 3 s, so the light bar animation plays as a single pulse.
            MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
           {
               lightBarAni.SetBool("IsStart", false);
           }, 3f);

            ChangeNumCount(0);
            ChangeResidueCount(0);
        }

    }
    
    // 临时的，测试
    private void Update()
    {
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.Return))
        {
            DoubleShow();
        }
#endif
    }
    
    public void DoubleShow()
    {
        openShow.SetActive(false);
        doubleShow.SetActive(true);
        lightBarAni.SetBool("IsStart", true);
        MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
        {
            openShow.SetActive(true);
            doubleShow.SetActive(false);
            lightBarAni.SetBool("IsStart", false);  
        }, 3f);
    }
    
    // 添加开奖次数
    public void ChangeNumCount(int num = 0)
    {
        if(oneNum == null || tenNum == null)
        {
            return;
        }
        oneNum.SetActive(true);
        int one = num % 10;
        for (int i = 0; i < oneNum.transform.childCount; i++)
        {
            // 根据数字， 控制显示
            if (oneNum.transform.GetChild(i).name == one.ToString())
            {
                oneNum.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                oneNum.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        if (num >= 10)
        {
            tenNum.SetActive(true);
            // 如果数量大于10 , 则表示十位也要显示
            int ten = num / 10;

            for (int i = 0; i < tenNum.transform.childCount; i++)
            {
                // 控制显示    
                if (tenNum.transform.GetChild(i).name == ten.ToString())
                {
                    tenNum.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    tenNum.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            tenNum.SetActive(false);
        }
    }

    // 剩余
    public void ChangeResidueCount(uint num = 0)
    {
        if (residueOne == null || residueTen == null)
        {
            return;
        }
        residueOne.SetActive(true);
        uint one = num % 10;
        for (int i = 0; i < residueOne.transform.childCount; i++)
        {
            if (residueOne.transform.GetChild(i).name == one.ToString())
            {
                residueOne.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                residueOne.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        if (num >= 10)
        {
            residueTen.SetActive(true);
            // 如果数量大于10 , 则表示十位也要显示
            uint ten = num / 10;

            for (int i = 0; i < residueTen.transform.childCount; i++)
            {
                if (residueTen.transform.GetChild(i).name == ten.ToString())
                {
                    residueTen.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    residueTen.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else
        {
            residueTen.SetActive(false);
        }
    }


    /// <summary>
    /// 刷新出现娃娃
    /// </summary>
    /// <param name="dollItems"></param>
    public void RefreshDolls(List<uint> dollItems = null)
    {
        // 如果是null = > 夹子夹中的情况
        if (dollItems == null)
        {
            // Null only clears the dolls already in the machine.
            ClearDoll();
            return;
        }

        // 如果已经有物理了, 要先清除先
        if (dollParent.childCount > 0)
        {
            ClearDoll();
            
            // The 1 s wait outlasts ClearDoll's 0.5 s delayed destroy. Spawning sooner would let
            // that destroy also remove the new dolls.
            StartCoroutine(DollInstantiate(1f, dollItems));
        }
        else
        {
            StartCoroutine(DollInstantiate(0f, dollItems));
        }
    }
    
    private List<T> RandomSort<T>(List<T> list)
    {
        //初始化随机数类
        System.Random ran = new System.Random();
        //定义局部变量保存乱序后的结果
        List<T> newList = new List<T>();
        // Inserting each item at a random index up to Count gives a shuffled copy and leaves the
        // caller's list unchanged. An empty list returns empty.
        foreach (T item in list)
            newList.Insert(ran.Next(newList.Count + 1), item); return newList;
    }
    private IEnumerator DollInstantiate(float delay, List<uint> dollItems)
    {
        dollItems = RandomSort(dollItems);
        yield return new WaitForSeconds(delay);
        // ClearDoll disables this collider, so it is turned back on only after the delay, once old
        // dolls are gone.
        line.GetComponent<Collider2D>().enabled = true;
        // Dolls drop in pairs, even index left and odd index right, 0.15 s apart. With 5 dolls
        // that is 3 waves, and the last doll falls alone on the left.
        for (int i = 0; i < dollItems.Count;i +=2)
        {
            PutIn(true, dollItems[i]);
            if(i+1 <= dollItems.Count - 1)
            {
                PutIn(false, dollItems[i + 1]);
            }

            yield return new WaitForSeconds(0.15f);
        }
    }

    // isLeft: true=> 左边出生， false=> 右边出生
    private void PutIn(bool isleft, uint dollid)
    {
        Vector3 tempPos;
        var randomOffset = (float) random.NextDouble();
        if (isleft)
        {
            // The offset spans -1 to 1, so left dolls spawn at x 0.8 to 2.8 and right dolls at x 4
            // to 6.
            tempPos = new Vector3(born1.x + (randomOffset - 0.5f) * 2, born1.y, born1.z);
        }
        else
        {
            tempPos = new Vector3(born2.x + (randomOffset - 0.5f) * 2, born2.y, born2.z);
        }
        
        // 针对同一个物品，多次出现
        cylemex.DOLL dollInfo = Singleton<ExcelReadManager>.Instance.GetDollInfoById(dollid);

        GameObject tempPrefab = null;
        // If the doll's type is not a loaded key 0–5, tempPrefab stays null and Instantiate
        // throws.
        dollPrefabDic.TryGetValue(dollInfo.type, out tempPrefab);
        
        var go = Instantiate(tempPrefab, tempPos, Quaternion.identity, dollParent);
        go.name = dollid.ToString();
        
        var force = go.AddComponent<GameObjectAddForce>();
        
        if (isleft)
        {
            // Left and right dolls get mirrored x forces.
            force.AddForce(-0.13f, 1f, 9f);
        }
        else
        {
            force.AddForce(0.13f, 1f, 9f);
        }
    }

    private uint PutIntBottomDoll()
    {
        // This local Random shadows the field, with a fresh seed on every fallback.
        System.Random random = new System.Random(GameUtils.GetRandomSeed());
        // 用于保底的随机
        List<cylemex.DOLL> tempAllDollInfo = Singleton<ExcelReadManager>.Instance.GetAllDollInfo();
            
        // Next(1, Count) yields 1 to Count - 1, so the fallback id is never 0 or Count. With Count
        // at 1 it is always 1.
        int dollid = random.Next(1, tempAllDollInfo.Count);
        // The fallback doll always uses prefab 0 whatever the id, so DollItem0 must have loaded or
        // this throws KeyNotFoundException.
        var go = Instantiate(dollPrefabDic[0], bottomBorn, Quaternion.identity,dollParent);
        go.transform.localEulerAngles = new Vector3(0, 0, 60);
        go.name = dollid.ToString();
        GameObjectAddForce force = go.AddComponent<GameObjectAddForce>();
        force.AddForce(1, 1f, 3f);

        return (uint) dollid;
    }



    private void CheckCurClawDoll()
    {
        List<uint> temp = new List<uint>();
        // Set to 1 only when the fallback doll replaced an empty catch.
        uint curIsSafe = 0;
        if (dollTrigger.clawDollList.Count <= 0)
        {
            // 保底的场景掉落
            temp.Add(PutIntBottomDoll());
            
            // 如果保底了, 表示地上没有娃娃了
            curIsSafe = 1;
        }
        else
        {
            temp.AddRange(dollTrigger.clawDollList);
        }
        // The caught ids were already copied into temp, so clearing here makes the next grab start
        // empty.
        dollTrigger.ClearList();

        // dollNum accumulates across grabs. 23 shows one=3, ten=2, but 123 makes ten 12, so the
        // two digits cover only 0–99.
        ChangeNumCount(dollNum += temp.Count);
        float delayTime = 2f;
        if (temp.Count >= 2)
        {
            DoubleShow();
            // 3.5 s outlasts the 3 s double celebration, so the request is sent after it ends.
            delayTime = 3.5f;
        }    
        MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
        {
            MainCtroller._instance.kursaalManager.ClawDollRequest(temp, curIsSafe);
        }, delayTime);
     
    }
    
    



	
    public void ClearDoll()
    {
        line.GetComponent<Collider2D>().enabled = false;
        
        MainCtroller._instance.TimeMgr.DelayDoSomething(() =>
        {
            // The destroy runs 0.5 s later, when this object may already be gone.
            if (dollParent != null)
            {
                NGUITools.DestroyChildren(dollParent);
            }
        }, 0.5f);
    }

    private void OnDestroy()
    {
        // Pairs with the listener added in Init so a destroyed machine gets no catch events.
        Singleton<EventManager>.Instance.RemoveEventListener(EventId.CheckCatchOver);
    }
}

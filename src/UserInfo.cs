using UnityEngine;

public class UserInfo : MonoBehaviour
{
    private static UserInfo _instance;
    public string uid;
    public string id;
    public string uname;
    public string pic;
    public double gold;
    public double add_gold;

    /// <summary>
    /// Each flag stays true until InitUserInfo finds a withdraw_rule entry with that tier's id, so
    /// true means the last data had no rule for the tier.
    /// </summary>
    public bool withdraw1=true;
    public bool withdraw2=true;
    public bool withdraw3=true;
    public bool withdraw4=true;
    
    public RedPacketWindowAction redPacketWindowAction;

    public PropsReward propsReward;

    public GameWindow gameWindow;

    public GameObject redPoint;

    public GameObject siginInBtn;

    public bool isOldUser;//老用户
    public double withdraw_money1;//提现档位一
    public double withdraw_money2;//提现档位二
    public double withdraw_money3;//提现档位三
    public double withdraw_money4;//提现档位四
    /// <summary>
    /// Filled from each rule's continue_login value.
    /// </summary>
    public int withdraw_merge1;//提现档位一合成数量
    public int withdraw_merge2;//提现档位二合成数量
    public int withdraw_merge3;//提现档位三合成数量
    public int withdraw_merge4;//提现档位四合成数量
    public bool signed_finish;//是否是红包领取完
    public bool isSigned;//是否签到
    public int todayHongBaoNum;//当日红包金额
    public int nextDayHongBaoNum;//下一个红包金额

    public static UserInfo _Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        // A second instance keeps the first one as the shared instance.
        if (_instance != null)
            return;

        _instance = this;
    }

    public void SetUid(string data)
    {
        uid = data;
        HttpPostInstruct._Instance.SendPostInstruct(PostInstruct.UserInfo);
    }

    /// <summary>
    /// The Parse calls throw on text they cannot parse, which stops the rest of the method,
    /// including the UI updates below.
    /// </summary>
    public void InitUserInfo(LitJson.JsonData data)
    {
        id = data["id"].ToString();
        uname = data["uname"].ToString();
        pic = data["pic"].ToString();
        gold = double.Parse(data["gold"].ToString());

        LitJson.JsonData withDraws = data["withdraw_rule"];
  
        // Resetting first makes a tier missing from this response read as true instead of keeping
        // a false from earlier data.
        withdraw1=true;
        withdraw2=true;
        withdraw3=true;
        withdraw4=true;
        
        // Ids other than 1 to 4 are ignored. If an id appears twice, the later node overwrites the
        // earlier values.
        foreach(LitJson.JsonData withdrawNode in withDraws){
            if(withdrawNode["id"].ToString()=="1"){
                withdraw1 = false;
                withdraw_money1 = double.Parse(withdrawNode["money"].ToString());
                withdraw_merge1 = int.Parse(withdrawNode["continue_login"].ToString());
            }else if(withdrawNode["id"].ToString()=="2"){
                withdraw2 = false;
                withdraw_money2 = double.Parse(withdrawNode["money"].ToString());
                withdraw_merge2 = int.Parse(withdrawNode["continue_login"].ToString());
            }else if(withdrawNode["id"].ToString()=="3"){
                withdraw3 = false;
                withdraw_money3 = double.Parse(withdrawNode["money"].ToString());
                withdraw_merge3 = int.Parse(withdrawNode["continue_login"].ToString());
            }else if(withdrawNode["id"].ToString()=="4"){
                withdraw4 = false;
                withdraw_money4 = double.Parse(withdrawNode["money"].ToString());
                withdraw_merge4 = int.Parse(withdrawNode["continue_login"].ToString());
            }
        }


        isOldUser = bool.Parse(data["isOldUser"].ToString());

        RedPacketMgr._Instance.SetRedPacketValue();

        //更新可领取红包数量
        if(gameWindow.gameObject.activeSelf){
            gameWindow.UpdateRedPacletTargetNumText();
        }

        signed_finish = bool.Parse(data["signed_finish"].ToString());

        if(!signed_finish){
            siginInBtn.SetActive(true);
        }else{
            siginInBtn.SetActive(false);
        }
        
        
        //刷新已经领取的红包数量，计算下一个红包金额
        isSigned = int.Parse(data["is_signed"].ToString()) == 1;
        // Searches backwards for the latest finished day, and the next amount is the entry after
        // it, wrapping to the first entry. With 7 entries, a latest finished index of 2 gives
        // daily_gold[3], and index 6 gives daily_gold[0]. If no day is finished, nextDayHongBaoNum
        // keeps its old value.
        if(isSigned){
            redPoint.SetActive(false);

            LitJson.JsonData dailyGolds = data["daily_gold"];
            for(int i=dailyGolds.Count-1;i>=0;i--){
                if(dailyGolds[i]["finish"].ToString()=="True"){
                    if(i==dailyGolds.Count-1){
                        nextDayHongBaoNum = int.Parse(dailyGolds[0]["gold"].ToString());
                    }else{
                        nextDayHongBaoNum = int.Parse(dailyGolds[i+1]["gold"].ToString());
                    }
                    break;
                }
            }
        }else{
            // Uses the same backward search for todayHongBaoNum. If no day is finished, the loop
            // reaches index 0 and takes the first entry's gold.
            redPoint.SetActive(true);
            LitJson.JsonData dailyGolds = data["daily_gold"];
            //计算显示红包弹窗
            for(int i=dailyGolds.Count-1;i>=0;i--){
                if(dailyGolds[i]["finish"].ToString()=="True"){
                    if(i==dailyGolds.Count-1){
                        todayHongBaoNum = int.Parse(dailyGolds[0]["gold"].ToString());
                    }else{
                        todayHongBaoNum = int.Parse(dailyGolds[i+1]["gold"].ToString());
                    }
                    break;
                }else{
                    if(i==0){
                        todayHongBaoNum = int.Parse(dailyGolds[0]["gold"].ToString());
                    }
                }
            }
        }

        // The flag is cleared before showing the tip, so the tip appears once per time the flag is
        // set. It runs after todayHongBaoNum has been computed.
        if(ShowTipsMgr._Instance.showSgin){
            ShowTipsMgr._Instance.showSgin =false;
            ShowTipsMgr._Instance.ShowSignTips();
        }
    }

    /// <summary>
    /// gold is replaced by the server's total, not increased. Type 1 opens the red packet window
    /// and clears isWatchVideo, and any other type plays the coin reward.
    /// </summary>
    public void GetHongBao(LitJson.JsonData data,int type)
    {
        gold = double.Parse(data["user_gold"].ToString());
        add_gold = double.Parse(data["hongbao_gold"].ToString());
        RedPacketMgr._Instance.SetRedPacketValue();

        if(type==1){
            redPacketWindowAction.Show(1);
            AndroidStudioCallEvents._Instance.isWatchVideo = false;
        }else{
            propsReward.RewardCoinEvent();
        }
        
    }
}

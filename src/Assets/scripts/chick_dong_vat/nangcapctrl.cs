/*
 * Drives a five-slot upgrade panel from the shared gamectrl. Each frame, Update enables a slot's
 * button only while gamectrl.coin covers that slot's needcoin. Slots two and five also stop at
 * caps: chiso2 at 100 and chiso5 at 2. Update then writes the current chiso, cost and level values
 * into the Text fields. The public up1 to up5 handlers change gamectrl directly, and the next
 * Update shows the result. Indexes 0 to 4 of butup and textbutnangcap belong to slots one to five.
 */
using UnityEngine;
using UnityEngine.UI;

public class nangcapctrl : MonoBehaviour
{
    public Text[] textbutnangcap;
    public Text textngu;
    public sawarictrl sawarictrl;
    public float index;
    public gamectrl gamectrl;
    public Button[] butup;
    public Text textlv1;
    public Text textlv2;
    public Text textlv3;
    public Text textlv4;
    public Text textlv5;
    public Text textchiso1;
    public Text textchiso2;
    public Text textchiso3;
    public Text textchiso4;
    public Text textchiso5;
    public Text textneedcoin1;
    public Text textneedcoin2;
    public Text textneedcoin3;
    public Text textneedcoin4;
    public Text textneedcoin5;


    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        // Only the "max" label comes from these two checks, since the cost checks below repeat the
        // caps when they set interactable. Nothing here sets the label back, so it stays "max"
        // once written.
        if(this.gamectrl.chiso2 >=100)
        {
            butup[1].interactable = false;
            textbutnangcap[1].text = "max";
        }
        if (this.gamectrl.chiso5 <= 2)
        {
            butup[4].interactable = false;
            textbutnangcap[4].text = "max";
        }
        textngu.text = "+" + this.gamectrl.chiso2;
        if(this.gamectrl.coin>=this.gamectrl.needcoin1)
        {
            butup[0].interactable = true;
        }
        else
        {
            butup[0].interactable = false;
        }
        // For example, chiso2 at 95 is still buyable; one up2 raises it to 100, and from then on
        // the button stays disabled whatever the coin.
        if (this.gamectrl.coin >= this.gamectrl.needcoin2 && this.gamectrl.chiso2 <100)
        {
            butup[1].interactable = true;
        }
        else
        {
            butup[1].interactable = false;
        }
        if (this.gamectrl.coin >= this.gamectrl.needcoin3)
        {
            butup[2].interactable = true;
        }
        else
        {
            butup[2].interactable = false;
        }
        if (this.gamectrl.coin >= this.gamectrl.needcoin4)
        {
            butup[3].interactable = true;
        }
        else
        {
            butup[3].interactable = false;
        }
        // chiso5 falls by 0.1 per purchase, so starting from 2.3, three purchases bring it to
        // about 2.0 and the slot closes.
        if (this.gamectrl.coin >= this.gamectrl.needcoin5 && this.gamectrl.chiso5>2)
        {
            butup[4].interactable = true;
        }
        else
        {
            butup[4].interactable = false;
        }
        textchiso1.text = this.gamectrl.chiso1 + "";
        textchiso2.text = "+" + this.gamectrl.chiso2 + "/1 回";
        textchiso3.text = "+" + this.gamectrl.chiso3 + "/1 回";
        textchiso4.text = "+" + this.gamectrl.chiso4 + "/1 クリック";
        textchiso5.text = "+" + this.gamectrl.chiso5 + "/1 クリック";


        textneedcoin1.text =  this.gamectrl.needcoin1+"";
        textneedcoin2.text = this.gamectrl.needcoin2+"";
        textneedcoin3.text = this.gamectrl.needcoin3+"";
        textneedcoin4.text = this.gamectrl.needcoin4+"";
        textneedcoin5.text = this.gamectrl.needcoin5+"";

        textlv1.text = "lv." + this.gamectrl.lv1 + "";
        textlv2.text = "lv." + this.gamectrl.lv2 + "";
        textlv3.text = "lv." + this.gamectrl.lv3 + "";
        textlv4.text = "lv." + this.gamectrl.lv4 + "";
        textlv5.text = "lv." + this.gamectrl.lv5 + "";
    }
    /// <summary>
    /// No coin check is made here. The handler relies on Update having made the button interactable
    /// only when coin &gt;= needcoin1. Every slot's price rises by 500 per level, so a cost of 1000
    /// becomes 1500 after one purchase.
    /// </summary>
    public void up1()
    {
        this.gamectrl.coin -= this.gamectrl.needcoin1;
        this.gamectrl.lv1++;
        this.gamectrl.needcoin1 += 500;
        this.gamectrl.chiso1 += 10;
        // maxtheluc follows chiso1 after every purchase. For example, with chiso1 at 100, one up1
        // sets both chiso1 and maxtheluc to 110.
        this.gamectrl.maxtheluc = this.gamectrl.chiso1;
    }
    public void up2()
    {
        this.gamectrl.coin -= this.gamectrl.needcoin2;
        this.gamectrl.lv2++;
        this.gamectrl.needcoin2 += 500;
        this.gamectrl.chiso2 += 5;
    }
    public void up3()
    {
        this.gamectrl.coin -= this.gamectrl.needcoin3;
        this.gamectrl.lv3++;
        this.gamectrl.needcoin3 += 500;
        this.gamectrl.chiso3 += 3;
    }
    public void up4()
    {
        this.gamectrl.coin -= this.gamectrl.needcoin4;
        this.gamectrl.lv4++;
        this.gamectrl.needcoin4 += 500;
        // Slot four grows by half a point per level, so its label shows fractional values such as
        // "+1.5".
        this.gamectrl.chiso4 += 0.5f;
    }
    public void up5()
    {
        this.gamectrl.coin -= this.gamectrl.needcoin5;
        this.gamectrl.lv5++;
        this.gamectrl.needcoin5 += 500;
        // This is the only slot whose value goes down when upgraded; the chiso5 > 2 check in
        // Update is the lower bound.
        this.gamectrl.chiso5 -= 0.1f;
    }
}

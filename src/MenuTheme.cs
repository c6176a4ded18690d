/*
 * Shows one theme entry of a menu and switches its buttons between three states. The constructor
 * scans the entry's direct children by name prefix to find the theme title, the select button with
 * its label and image, and the coin-cost button with its price label. After that, SetCoins writes
 * a price into the price label. ChangeState picks which of the two buttons is visible and how the
 * select button reads and is tinted. CurrentState and CoinsNeed only record the last values passed
 * in.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuTheme
{
    private Text txtBtnCoins;

    /// <summary>
    /// Tint of the select button in the Active state, an opaque yellow; the Select state uses plain
    /// white instead.
    /// </summary>
    private readonly Color32 colActiveBtn = new Color32(255, 205, 0, 255);
    private readonly Color32 colSelectBtn = Color.white;

    /// <summary>
    /// Iterating a Transform visits only its direct children, so the named parts must sit one level
    /// below menuTheme. A later child with the same prefix replaces an earlier match.
    /// </summary>
    public MenuTheme(Transform menuTheme)
    {
        foreach (Transform trans in menuTheme)
        {
            if (trans.name.StartsWith("ThemeName") && trans.GetComponent<Text>())
            {
                Name = trans.GetComponent<Text>().text;
            }
            else if (trans.name.StartsWith("BtnSelect") && trans.GetComponent<Button>())
            {
                BtnSelect = trans.gameObject;
                // The select label comes from the button's first child, so that child must carry
                // the Text.
                TxtInBtnSelect = trans.GetChild(0).GetComponent<Text>();
                ImgBtnSelect = trans.GetComponent<Image>();
            }
            else if (trans.name.StartsWith("BtnCoinsNeed") && trans.GetComponent<Button>())
            {
                BtnCoinsNeed = trans.gameObject;
                // Only the first direct child of the coin button that has a Text becomes the price
                // label. Deeper descendants are not searched.
                foreach (Transform trans2 in trans)
                {
                    Text txt = trans2.GetComponent<Text>();
                    if (txt != null)
                    {
                        txtBtnCoins = txt;
                        break;
                    }
                }
                if (txtBtnCoins == null)
                    Debug.LogError("Can't find coins in " + Name);
            }
        }
    }

    public GameObject BtnCoinsNeed { get; private set; }
    public GameObject BtnSelect { get; private set; }
    public Image ImgBtnSelect { get; private set; }
    public Text TxtInBtnSelect { get; private set; }
    public States CurrentState { get; private set; }
    public string Name { get; private set; }
    public int CoinsNeed { get; private set; }

    /// <summary>
    /// Stores the price even when no label was found. For example, 150 is shown as "150".
    /// </summary>
    public void SetCoins(int value)
    {
        if (txtBtnCoins != null)
            txtBtnCoins.text = "" + value;
        CoinsNeed = value;
    }

    /// <summary>
    /// NeedCoins hides the select button but leaves its label and tint as they were. Later
    /// switching to Active or Select sets both again.
    /// </summary>
    public void ChangeState(States state)
    {
        CurrentState = state;

        switch (state)
        {
            case States.Active:
                BtnSelect.SetActive(true);
                TxtInBtnSelect.text = "ACTIVE";
                ImgBtnSelect.color = colActiveBtn;
                if (BtnCoinsNeed != null) BtnCoinsNeed.SetActive(false);
                break;
            case States.Select:
                BtnSelect.SetActive(true);
                TxtInBtnSelect.text = "SELECT";
                ImgBtnSelect.color = colSelectBtn;
                if (BtnCoinsNeed != null) BtnCoinsNeed.SetActive(false);
                break;
            // The coin button is shown only here, and only if the constructor found one.
            case States.NeedCoins:
                BtnSelect.SetActive(false);
                if (BtnCoinsNeed != null) BtnCoinsNeed.SetActive(true); 
                break;
        }
    }

    public enum States
    {
        Active,
        Select,
        NeedCoins
    }
}

/*
 * A board cell whose sprite follows Status every frame, with 0, 1 and 2 picking Imgs entries. A
 * click either sets the sides on the Main_Game_XO found by the "Player" tag, or claims the cell
 * for the player when that object allows a move.
 */
using UnityEngine;

public class ImgChange : MonoBehaviour
{
    public Sprite[] Imgs = new Sprite[3];
    public int Status;

    private void ChangeImg()
    {
        SpriteRenderer Img = GetComponent("SpriteRenderer") as SpriteRenderer;
        // A Status outside 0 to 2 leaves the current sprite unchanged.
        switch (Status)
        {
            case 0:
                Img.sprite = Imgs[0];
                break;
            case 1:
                Img.sprite = Imgs[1];
                break;
            case 2:
                Img.sprite = Imgs[2];
                break;
        }
    }

    private void OnMouseDown()
    {
        Main_Game_XO MainC = GameObject.FindGameObjectWithTag("Player").GetComponent<Main_Game_XO>();
        switch (MainC.GameMode)
        {
            case 1:
                // In mode 1 the clicked cell's Status becomes Player, and Comp takes the other of
                // 1 and 2; a Status of 0 sets Player to 0 and leaves Comp as it was.
                MainC.Player = Status;
                if (Status == 1)
                    MainC.Comp = 2;
                if (Status == 2)
                    MainC.Comp = 1;
                break;
            case 2:
                if (MainC.CanStep == true)
                {
                    // Only an empty cell (Status 0) is taken, and clearing CanStep means one click
                    // uses up the move.
                    if (Status == 0)
                    {
                        Status = MainC.Player;
                        MainC.CanStep = false;
                    }
                }
                    
                break;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        ChangeImg();
    }
}

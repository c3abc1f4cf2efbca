/*
 * Draws the title menu with immediate-mode GUI. Three buttons start the first scene, open a
 * credits panel or quit. menuMode selects which view is drawn, and the credits panel returns to
 * the menu through its own button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    private bool menuMode = true;

    public GUISkin guiSkin;
    private GUIStyle buttonStyle;

    /// <summary>
    /// The offsets set the top-left corner of the button column. Buttons sit 100 units apart, so
    /// with ySize 80 there is a 20-unit gap.
    /// </summary>
    public int xOffset = 800;
    public int yOffset = 20;
    private int credOffsetY = 60;
    public int xSize = 200;
    public int ySize = 80;

    public int creditsHeight = 500;

    void Start()
    {
        // Copies the skin's Button style, so setting the font to 30 leaves the shared skin
        // unchanged.
        this.buttonStyle = new GUIStyle(this.guiSkin.GetStyle("Button"));
        this.buttonStyle.fontSize = 30;
    }

    void OnGUI()
    {
        //set up GUI elements
        Inventory.AutoResize(Inventory.screenWidth, Inventory.screenHeight);
        GUI.skin = this.guiSkin;

        //menu
        if (menuMode)
        {
            if (GUI.Button(new Rect(xOffset, yOffset, xSize, ySize), "Start Game", buttonStyle))
            {
                SceneManager.LoadScene("GetReady");
            }

            if (GUI.Button(new Rect(xOffset, yOffset + 100, xSize, ySize), "Credits", buttonStyle))
            {
                menuMode = false;
            }

            if (GUI.Button(new Rect(xOffset, yOffset + 200, xSize, ySize), "Quit Game", buttonStyle))
            {
                Application.Quit();
            }
        }else
        {
            // The box starts 170 left of and 10 above the offsets and is 20 taller than
            // creditsHeight. With the defaults it spans x 630 to 1070 and frames the labels drawn
            // 150 left of xOffset.
            GUI.Box(new Rect(xOffset-170, yOffset-10, xSize + 240, creditsHeight + 20), string.Empty);

                GUI.Label(new Rect(xOffset-150, yOffset, xSize+250, 40), "Sam 'Vex' Dunmore: Programming, Engine Manipulation");
                GUI.Label(new Rect(xOffset-150, yOffset+credOffsetY, xSize + 250, 40), "Riley Thorne: 3D Assets, Level Design, Voice");
                GUI.Label(new Rect(xOffset-150, yOffset+credOffsetY*2, xSize + 250, 40), "Morgan Pike: Puzzle Design, Voice \n");
                GUI.Label(new Rect(xOffset-150, yOffset+credOffsetY*3, xSize + 250, 80), "Jess Dunmore: 2D Assets, Character Design, Writing, Voice, Sound \n");
                // Later lines get an extra 40, and then 80, because the fourth and sixth labels
                // are 80 tall.
                GUI.Label(new Rect(xOffset-150, yOffset+credOffsetY*4+40, xSize + 250, 40), "Casey Brandt: 2D Assets, Character Design \n");
                GUI.Label(new Rect(xOffset-150, yOffset+credOffsetY*5+40, xSize + 250, 80), "Jamie Okafor: 2D Assets, Character Design, UI Design, Voice, Video Editing \n");
                GUI.Label(new Rect(xOffset-150, yOffset+credOffsetY*6+80, xSize + 250, 40), "Robin Vale: 2D Assets, Character Design \n");
                GUI.Label(new Rect(xOffset-150, yOffset+credOffsetY*7+80, xSize + 250, 40), "Drew Halden: Sound (Off-Team Help)");


            // With the defaults this sits at y 540, below the box.
            if (GUI.Button(new Rect(xOffset-50, yOffset + creditsHeight + 20, xSize, ySize), "Return to Menu",buttonStyle))
            {
                menuMode = true;
            }
        }
    }
}

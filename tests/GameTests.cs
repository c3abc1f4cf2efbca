/*
 * Drives the game through the host in Play. Load builds a named scene, and Do feeds typed commands
 * such as click, press, hover and walk. Each returns everything printed to the console meanwhile,
 * where the tests look for controls, sound and scene lines and the player's position. Talk presses
 * the story's Next button until no frame draws it. Each test plays one scene's puzzle, or a wrong
 * order through it, and checks the printed lines and a few scene objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays scenes as play builds and drives them, with typed commands, and reads the screen that they print.
public class GameTests
{
    private static string Load(string scene)
    {
        return Output(() => Play.Load(scene));
    }

    private static string Do(params string[] commands)
    {
        // Commands run in order, each through Play.Command, and the output of all of them comes
        // back as one string.
        return Output(() => Array.ForEach(commands, Play.Command));
    }

    // Presses "Next ->" until no story shows.
    private static string Talk()
    {
        string said = "";
        // GUI.drawn holds only the last frame's controls, since Engine.Frame clears it first, so
        // the loop ends once a frame draws no Next button; the text of every page is gathered
        // along the way.
        while (GUI.drawn.Contains("Button: Next ->"))
        {
            said += Do("press Next ->");
        }
        return said;
    }

    private static string Output(Action play)
    {
        StringWriter output = new StringWriter();
        // Every Console write, the stub Debug.Log included, lands in this writer until the next
        // Output replaces it.
        Console.SetOut(output);
        play();
        return output.ToString();
    }

    [Fact]
    public void MainMenuShowsTheCreditsAndStartsTheGame()
    {
        Load("MainMenu");
        Assert.Contains("Label: Drew Halden: Sound (Off-Team Help)", Do("press Credits"));
        string menu = Do("press Return to Menu");
        Assert.DoesNotContain("Drew Halden", menu);
        Assert.Contains("Button: Credits", menu);
        Assert.Contains("scene: GetReady", Do("press Start Game"));
    }

    [Fact]
    public void StoryAdvancesStopsAtItsFirstLineAndThenSendsItsFinishedMessage()
    {
        Load("MakeBreakfast");
        // Prev on the first line stays there, and Next past the last line closes the story; Raw
        // Bacon then shows up in the inventory.
        Assert.Contains("Label: Oink.", Do("click Pig Head"));
        Assert.Contains("Label: Oink.", Do("press <- Prev"));
        Assert.Contains("Label: ...Thanks?", Do("press Next ->"));
        string end = Do("press Next ->");
        Assert.DoesNotContain("Next ->", end);
        Assert.Contains("Button: [Raw Bacon]", end);
    }

    [Fact]
    public void InventoryCollectsChoosesCombinesAndUsesItems()
    {
        Load("GetReady");
        Assert.Contains("Button: [Toothbrush]", Do("click Toothbrush"));
        Do("click Comb", "click Toothpaste");
        // Pressing an item makes it active. Pressing Comb, which is not a partner of Toothbrush,
        // drops the choice and leaves the inventory in pickup order.
        Assert.Contains("Label: Active Item:", Do("press Toothbrush"));
        string unchanged = Do("press Comb");
        Assert.DoesNotContain("Active Item:", unchanged);
        Assert.Contains("Button: [Toothbrush]\n  Button: [Comb]\n  Button: [Toothpaste]", unchanged);
        Do("press Toothbrush");
        // Combining removes both parts and appends the result after what is left.
        Assert.Contains("Button: [Comb]\n  Button: [Tooth-Pasty Brush]\n", Do("press Toothpaste"));
        Do("press Comb");
        // Pressing a usable item while it is active uses it: its story shows and it leaves the
        // inventory.
        string used = Do("press Comb");
        Assert.Contains("Label: Horns combed and parted.", used);
        Assert.DoesNotContain("[Comb]", used);
    }

    [Fact]
    public void GetReadyEndsInMakeBreakfast()
    {
        Load("GetReady");
        // Pressing the brush twice uses it, as with the Comb; the Closet is kept for last, and its
        // story's end loads the next scene.
        Do("click Toothbrush", "click Toothpaste", "click Comb", "press Toothpaste", "press Toothbrush", "press Tooth-Pasty Brush", "press Tooth-Pasty Brush");
        Talk();
        Do("press Comb", "press Comb");
        Talk();
        Assert.Contains("Label: Black suit, black tie, black soul.", Do("click Closet"));
        Assert.Contains("scene: MakeBreakfast", Talk());
    }

    [Fact]
    public void MakeBreakfastEndsInNeighborhood()
    {
        Load("MakeBreakfast");
        Do("click Counter");
        Talk();
        Do("press Toaster", "click Outlet");
        Talk();
        // Bread goes on the plugged-in toaster, and each helper's talk hands over an ingredient
        // before the Frying Pan takes it.
        Do("click Bread Box", "press Bread", "press ON TOASTER", "click Pig Head");
        Talk();
        Do("press Raw Bacon", "click Frying Pan", "click Dragon");
        Talk();
        string breakfast = Do("press Raw Eggs", "click Frying Pan", "click Juice Glasses", "press Juice Glasses", "click Orange Tree");
        // The four breakfast items must be in the inventory, in this order, before the last story
        // leads on.
        Assert.Contains("Button: [Toast]\n  Button: [Crispy Bacon]\n  Button: [Scrambled Eggs]\n  Button: [Orange Juice]", breakfast);
        Assert.Contains("scene: Neighborhood", Talk());
    }

    [Fact]
    public void NeighborhoodWalksPastTheCornerToTheBusStopAfterJim()
    {
        Load("Neighborhood");
        Do("click Jim");
        Talk();
        // The player starts at the origin, and the expected point lies 10 away on a diagonal (7.1
        // ≈ 10/√2), so a diagonal move is no faster than a straight one.
        Assert.Contains("Player at (-7.1, 0.0, 7.1)", Do("walk 1 1 10"));
        Do("walk -1 -1 10");
        // z 15 is the Corner box's near edge (20 − 10/2), which counts as inside, so the camera
        // switches and later moves follow the corner camera.
        Assert.Contains("Player at (0.0, 0.0, 15.0), sprite Back Walk", Do("walk 1 0 15"));
        Assert.Contains("Player at (-10.0, 0.0, 15.0), sprite Front Walk", Do("walk -1 0 10"));
        // From x -10, walking 30 reaches x 20, inside the Bus Stop box (x 15 to 25, z 10 to 20).
        Assert.Contains("Label: The bus pulls up, screaming.", Do("walk 1 0 30"));
        Assert.Contains("scene: CoffeePuzzle", Talk());
    }

    [Fact]
    public void NeighborhoodBusStopBeforeJimOnlySaysToTalkToHim()
    {
        Load("Neighborhood");
        // Reaching the bus stop first shows only the reminder, and talking it through loads
        // nothing.
        Assert.Contains("Label: I should say hi to Jim before I go.", Do("walk 1 0 15", "walk 1 0 20"));
        Assert.DoesNotContain("scene:", Talk());
    }

    [Fact]
    public void CoffeePuzzleEndsInMailRoom()
    {
        Load("CoffeePuzzle");
        Assert.Contains("Label: The co-worker punches the air.", Do("click Punchy Co-Worker"));
        Talk();
        Do("click Coffee Skulls", "press Coffee Skulls", "click Punchy Co-Worker");
        Talk();
        // Juicer and Heart are both picked up and combined to give the blood.
        Assert.Contains("Button: [Blood of the Innocent]", Do("click Juicer", "click Heart", "press Juicer", "press Heart"));
        Assert.Contains("Label: It wants grounds, paper, blood and a stab.", Do("click Knife", "click Toilet Paper", "hover Coffee Maker"));
        // Each item goes into the maker on its own: choose it, click the maker, then talk through
        // its story.
        foreach (string item in new[] { "Coffee Grounds", "Knife", "Toilet Paper", "Blood of the Innocent" })
        {
            Do("press " + item, "click Coffee Maker");
            Talk();
        }
        Assert.DoesNotContain("It wants", Do("click Boss"));
        Assert.Contains("scene: MailRoom", Talk());
    }

    [Fact]
    public void CoffeePuzzleBossBeforeTheCoffeeLeadsNowhere()
    {
        Load("CoffeePuzzle");
        Do("click Boss");
        string said = Talk();
        Assert.DoesNotContain("Here is your coffee", said);
        Assert.DoesNotContain("scene:", said);
    }

    [Fact]
    public void MailRoomEndsInRecRoom()
    {
        Load("MailRoom");
        Do("click Toybox", "click Your Mailbox", "click Gift Bag");
        Talk();
        // Ouija Board is pressed twice, as with usable items: once to choose it and once to use
        // it.
        Assert.Contains("sound: Package Tearing", Do("press Scissors", "press Your Package", "press Ouija Board", "press Ouija Board"));
        Talk();
        Assert.Contains("Button: [Voodoo Doll]", Do("press Toybox", "press Toybox", "press Toybox"));
        Talk();
        Do("press Scissors", "press Voodoo Doll");
        Talk();
        Do("press Safe Handle", "click Safe");
        // The Safe's sprite is swapped once the handle goes on.
        Assert.Equal("Safe With Handle", GameObject.Find("Safe").GetComponent<SpriteRenderer>().sprite.name);
        Talk();
        Do("press Back-Up Key", "click Other Mailbox");
        Assert.Contains("scene: RecRoom", Talk());
    }

    [Fact]
    public void MailRoomToyboxBeforeTheOuijaBoardDoesNothing()
    {
        Load("MailRoom");
        // Before the Ouija board is read, using the Toybox neither gives the doll nor opens a
        // story.
        string used = Do("click Toybox", "press Toybox", "press Toybox");
        Assert.DoesNotContain("Voodoo Doll", used);
        Assert.DoesNotContain("Next ->", used);
    }

    [Fact]
    public void RecRoomEndsInWinScreen()
    {
        Load("RecRoom");
        Do("click Photo", "press Shard of Glass", "click baloon with key");
        // The balloon is already gone here, since Destroy is applied at the end of the frame it
        // was called in.
        Assert.Null(GameObject.Find("baloon with key"));
        Do("press Key", "click Mini Coffin");
        Talk();
        // Choosing Mannequin first and then pressing the eye makes nothing; the next step picks
        // the eye first and the mannequin second, which the rest of the test relies on.
        Assert.DoesNotContain("One-Eyed Doll", Do("click Googly Eye 1", "press Mannequin", "press Googly Eye 1"));
        Do("press Googly Eye 1", "press Mannequin", "click Cue-Ball Eye-Ball", "press Cue-Ball Eye-Ball", "click Pool Triangle");
        Talk();
        Do("press Second Googly Eye", "press One-Eyed Doll", "press Shard of Glass", "press Sacrificial Doll", "press Blood", "click Markings on Wall");
        // The pentagram's sprite changes once the Blood meets the Markings on Wall.
        Assert.Equal("Complete Pentagram", GameObject.Find("Pentagram").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("scene: winScreen", Talk());
    }

    [Fact]
    public void WinScreenReturnsToTheMainMenu()
    {
        // The win story is active as soon as the scene loads, so its first line prints with the
        // load.
        Assert.Contains("Label: You win!", Load("winScreen"));
        Assert.Contains("scene: MainMenu", Talk());
    }
}

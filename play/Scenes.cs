/*
 * Builds every scene of the game in code and registers each builder with SceneManager, which runs
 * it after clearing the previous scene's objects. Each puzzle scene calls World for a camera and
 * for the WorldManager object that holds the shared Inventory, ClickState and the scene's script.
 * It then fills that script's fields with blank art from Art, dialogue objects from Story and the
 * next scene's name. Collect places the things the player clicks, picks up or combines, and
 * Trigger places the boxes a walking player enters. Object and Art names are what the screen
 * prints, so the tests click and press things by those names.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each scene's builder creates, in code, the objects that the scripts look up, are handed or tag. Art is blank placeholders.
public static partial class Play
{
    /// <summary>
    /// Registration order is the build order, so LoadScene(int) reaches MainMenu at 0 and winScreen
    /// at 7. The static constructor runs before any member of Play is first used, so every scene is
    /// registered before one can load.
    /// </summary>
    static Play()
    {
        SceneManager.AddScene("MainMenu", MainMenuScene);
        SceneManager.AddScene("GetReady", GetReadyScene);
        SceneManager.AddScene("MakeBreakfast", MakeBreakfastScene);
        SceneManager.AddScene("Neighborhood", NeighborhoodScene);
        SceneManager.AddScene("CoffeePuzzle", CoffeePuzzleScene);
        SceneManager.AddScene("MailRoom", MailRoomScene);
        SceneManager.AddScene("RecRoom", RecRoomScene);
        SceneManager.AddScene("winScreen", WinScreenScene);
    }

    private static void MainMenuScene()
    {
        // The menu has no WorldManager; its only script is MainMenu, on the camera.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<MainMenu>().guiSkin = new GUISkin();
    }

    private static void GetReadyScene()
    {
        GetReadyPuzzleFunctions puzzle = World<GetReadyPuzzleFunctions>();
        puzzle.nextScene = "MakeBreakfast";
        puzzle.pastyBrush = Art("Tooth-Pasty Brush");
        puzzle.clothesStoryHandler = Story("Clothes Story", "", false, "L:Black suit, black tie, black soul.", "L:Dressed for work.");
        puzzle.brushTeethHandler = Story("Brush Teeth Story", "", false, "L:Minty fresh fangs.");
        puzzle.combHairHandler = Story("Comb Hair Story", "", false, "L:Horns combed and parted.");
        // Its finished message is "done"; in the tests, talking this story through is what loads
        // nextScene, while the stories with an empty message only show their lines.
        puzzle.puzzleFinishedStoryHandler = Story("Ready Story", "done", false, "L:Dressed, brushed and combed.", "L:Time for breakfast!");
        // Toothbrush and Toothpaste name each other as partners; the tests combine them into
        // Tooth-Pasty Brush, whose art is pastyBrush.
        Collect("Toothbrush", new[] { "Toothpaste" });
        Collect("Toothpaste", new[] { "Toothbrush" });
        // Comb has no partner and is usable: in the tests, choosing it and pressing it again uses
        // it up.
        Collect("Comb", usable: true);
        // With item set, the inventory entry and its art are named Clothes, while the clicked
        // object keeps the name Closet.
        Collect("Closet", item: "Clothes", collectible: false);
    }

    private static void MakeBreakfastScene()
    {
        MakeBreakfastPuzzleFunctions puzzle = World<MakeBreakfastPuzzleFunctions>();
        puzzle.nextScene = "Neighborhood";
        puzzle.rawBaconImg = Art("Raw Bacon");
        puzzle.onToasterImg = Art("ON TOASTER");
        puzzle.cookedBackonImg = Art("Crispy Bacon");
        puzzle.rawEggsImg = Art("Raw Eggs");
        puzzle.toastImg = Art("Toast");
        puzzle.cookedEggsImg = Art("Scrambled Eggs");
        puzzle.OJImg = Art("Orange Juice");
        puzzle.giveToasterBloodHandler = Story("Toaster Blood Story", "", false, "L:The toaster drinks from the outlet.", "It glows a happy red.");
        puzzle.getToasterHandler = Story("Toaster Story", "", false, "L:A toaster! It hums softly.");
        puzzle.getEggsHandler = Story("Eggs Story", "", false, "L:Eggs, fresh from a dragon.");
        puzzle.getOJHandler = Story("Juice Story", "", false, "The tree fills the glasses.", "L:Orange juice, pulp and all.");
        puzzle.puzzleFinishedStoryHandler = Story("Breakfast Story", "done", false, "L:Toast, bacon, eggs and juice.", "L:A breakfast fit for a demon. Off to work!");
        // Positional arguments follow the Collect parameters; Counter, Outlet, Frying Pan and
        // Orange Tree are fixtures built with collectible false.
        Collect("Counter", item: "Toaster", collectible: false);
        Collect("Outlet", new[] { "Toaster" }, collectible: false, deactivate: false);
        // Bread from the Bread Box pairs with ON TOASTER, the plugged-in toaster in the inventory.
        // Here myName is the four-letter string "null", not a null reference.
        Collect("Bread Box", new[] { "ON TOASTER" }, "Bread", "null", false);
        // The tests give the Frying Pan Raw Eggs and Raw Bacon one after the other; it is built
        // with deactivate false, like the other fixtures that take items.
        Collect("Frying Pan", new[] { "Raw Eggs", "Raw Bacon" }, collectible: false, deactivate: false);
        // Juice Glasses and Orange Tree name each other. The glasses are picked up and brought to
        // the tree, which stays, and the tests then hold Orange Juice.
        Collect("Juice Glasses", new[] { "Orange Tree" });
        Collect("Orange Tree", new[] { "Juice Glasses" }, collectible: false, deactivate: false);
        // Pig Head and Dragon are clickable stories standing in the scene; in the tests, talking
        // each one through puts Raw Bacon or Raw Eggs in the inventory.
        Story("Pig Head", "pigheadDone", true, "R:Oink. Take my bacon, I'm not using it.", "L:...Thanks?");
        Story("Dragon", "dargonDone", true, "R:Eggs? Fine. Don't tell my wife.", "L:My lips are sealed.");
    }

    private static void NeighborhoodScene()
    {
        // The script needs no fields here, because this scene is walked through rather than
        // clicked through.
        World<NeighborhoodFunctions>();
        // Camera.main is the World camera at this point: the Corner Camera, though also tagged
        // MainCamera, is created later and starts disabled. Here it is aimed forward and down (y
        // -0.6, z 0.8).
        Camera.main.transform.forward = new Vector3(0, -0.6f, 0.8f);
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<CharacterController>();
        // Each direction gets a single placeholder sprite; the tests read its name to tell which
        // way the player moves.
        FlatCharacterController walker = player.AddComponent<FlatCharacterController>();
        walker.moveSpeed = 1;
        walker.frontWalkSprites = new[] { new Sprite { name = "Front Walk" } };
        walker.frontIdleSprites = new[] { new Sprite { name = "Front Idle" } };
        walker.leftWalkSprites = new[] { new Sprite { name = "Left Walk" } };
        walker.leftIdleSprites = new[] { new Sprite { name = "Left Idle" } };
        walker.rightWalkSprites = new[] { new Sprite { name = "Right Walk" } };
        walker.rightIdleSprites = new[] { new Sprite { name = "Right Idle" } };
        walker.backWalkSprites = new[] { new Sprite { name = "Back Walk" } };
        walker.backIdleSprites = new[] { new Sprite { name = "Back Idle" } };
        // A second camera facing +x, switched off until the Corner trigger's SwitchCamera gets to
        // it; while it is disabled, Camera.main skips it.
        Camera corner = new GameObject("Corner Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        corner.enabled = false;
        corner.transform.forward = new Vector3(1, 0, 0);
        // With size 10, the stub counts the player inside when every coordinate is within 5 of (0,
        // 0, 20), edges included, so walking straight ahead enters it at z 15.
        Trigger("Corner", new Vector3(0, 0, 20)).AddComponent<SwitchCamera>().newCamera = corner;
        Story("Jim", "done", true, "R:Morning, neighbor! The bus is late again.", "L:Thanks, Jim.");
        // The Bus Stop box spans x 15 to 25 and z 10 to 20. In the tests, reaching it before Jim's
        // talk shows talkToJimHandler's story; reaching it after shows jimDoneHandler's story,
        // whose end loads CoffeePuzzle.
        nextScene busStop = Trigger("Bus Stop", new Vector3(20, 0, 15)).AddComponent<nextScene>();
        busStop.talkToJimHandler = Story("Talk To Jim Story", "", false, "L:I should say hi to Jim before I go.");
        busStop.jimDoneHandler = Story("Bus Story", "next", false, "The bus pulls up, screaming.", "L:Off to the office!");
    }

    private static void CoffeePuzzleScene()
    {
        CoffeePuzzleFunctions puzzle = World<CoffeePuzzleFunctions>();
        puzzle.nextScene = "MailRoom";
        puzzle.coffeGroundsImg = Art("Coffee Grounds");
        puzzle.bloodOfInnocentImg = Art("Blood of the Innocent");
        puzzle.punchingMonsterDefaultHandler = Story("Punch Story", "", false, "The co-worker punches the air.", "He needs something to punch.");
        puzzle.punchingMonsterGroundsHandler = Story("Grounds Story", "", false, "The co-worker punches the skulls to dust.", "L:Coffee grounds!");
        puzzle.puzzleFinishedStoryHandler = Story("Coffee Story", "done", false, "L:Here is your coffee, boss.", "The boss sips. The boss smiles. Mail room next.");
        // Five plain pickups; Heart pairs with Juicer, and the tests get Blood of the Innocent
        // from them.
        Collect("Coffee Skulls");
        Collect("Knife");
        Collect("Toilet Paper");
        Collect("Juicer");
        Collect("Heart", new[] { "Juicer" });
        // A fixture that takes Coffee Skulls; its myName is its own name rather than the default
        // "source".
        Collect("Punchy Co-Worker", new[] { "Coffee Skulls" }, myName: "Punchy Co-Worker", collectible: false, deactivate: false);
        // Built by hand rather than with Collect: it is tagged Rollover, not Collectable. Its
        // Collider lets the pointer hit it, so the frame's OnMouseEnter reaches NewRollover on
        // hover and clicks reach CoffeeMaker.
        GameObject maker = new GameObject("Coffee Maker") { tag = "Rollover" };
        maker.AddComponent<Collider>();
        CoffeeMaker coffeeMaker = maker.AddComponent<CoffeeMaker>();
        coffeeMaker.putGroundsInHandler = Story("Grounds In Story", "", false, "L:Grounds in.");
        coffeeMaker.putPaperInHandler = Story("Paper In Story", "", false, "L:A filter. Of sorts.");
        coffeeMaker.putBloodInHandler = Story("Blood In Story", "", false, "L:The blood of the innocent, for flavor.");
        coffeeMaker.stabHandler = Story("Stab Story", "", false, "L:I stab the coffee maker. It starts to brew.");
        NewRollover rollover = maker.AddComponent<NewRollover>();
        rollover.guiSkin = new GUISkin();
        rollover.message = "It wants grounds, paper, blood and a stab.";
        // In the tests, talking to the Boss before the four things are in the maker leads nowhere;
        // talking to him after them loads MailRoom.
        Story("Boss", "checkDone", true, "R:Where is my coffee?", "L:Working on it!");
    }

    private static void MailRoomScene()
    {
        MailRoomPuzzleFxns puzzle = World<MailRoomPuzzleFxns>();
        puzzle.nextScene = "RecRoom";
        // The clip's name is what the tests find printed as a sound line.
        puzzle.openPackageSound = new AudioClip { name = "Package Tearing" };
        puzzle.ouijaBoardImg = Art("Ouija Board");
        puzzle.yourPackageImg = Art("Your Package");
        puzzle.toyboxImg = Art("Toybox");
        puzzle.voodooDollImg = Art("Voodoo Doll");
        puzzle.safeHandleImg = Art("Safe Handle");
        puzzle.backUpKeyImg = Art("Back-Up Key");
        // A Sprite, not a Texture2D: in the test it ends up on the Safe's SpriteRenderer once the
        // handle goes on.
        puzzle.safeWithHandleImg = new Sprite { name = "Safe With Handle" };
        puzzle.openGiftBagHandler = Story("Gift Bag Story", "", false, "L:Scissors in a gift bag. Perfect.");
        puzzle.yourMailboxHandler = Story("Mailbox Story", "", false, "L:A package for me!");
        puzzle.ouijaBoardHandler = Story("Ouija Story", "", false, "The board spells: T-O-Y-B-O-X.", "L:The password!");
        puzzle.openToyboxHandler = Story("Toybox Story", "", false, "L:Toybox, the password is toybox.", "It opens. A voodoo doll stares back.");
        puzzle.openVoodooDollHandler = Story("Voodoo Story", "", false, "L:Sorry, little guy.", "A handle was stuffed inside.");
        puzzle.putHandleOnSafeHandler = Story("Safe Story", "", false, "The safe opens.", "L:A back-up key!");
        puzzle.puzzleDoneHandler = Story("Mail Done Story", "done", false, "The other mailbox opens.", "L:My real mail! Now, the rec room.");
        // The mailbox gives Your Package and takes Scissors. The Gift Bag gives Scissors and takes
        // Your Package and Voodoo Doll, so the scissors open both.
        Collect("Your Mailbox", new[] { "Scissors" }, "Your Package", "Your Mailbox", false);
        Collect("Gift Bag", new[] { "Your Package", "Voodoo Doll" }, "Scissors", "Gift Bag", false);
        Collect("Toybox", usable: true);
        // Collect returns the Collectible, so the SpriteRenderer goes on the Safe's own object,
        // where the script can reach it through safeSprite.
        puzzle.safeSprite = Collect("Safe", new[] { "Safe Handle" }, collectible: false, deactivate: false).gameObject.AddComponent<SpriteRenderer>();
        puzzle.safeSprite.sprite = new Sprite { name = "Safe" };
        Collect("Other Mailbox", new[] { "Back-Up Key" }, collectible: false, deactivate: false);
    }

    private static void RecRoomScene()
    {
        RecRoomPuzzleFxns puzzle = World<RecRoomPuzzleFxns>();
        puzzle.keyImg = Art("Key");
        puzzle.bloodImg = Art("Blood");
        puzzle.mannequinImg = Art("Mannequin");
        puzzle.mannequinOneEyeImg = Art("One-Eyed Doll");
        puzzle.dollImg = Art("Sacrificial Doll");
        puzzle.googlyEye2Img = Art("Second Googly Eye");
        puzzle.glassImg = Art("Shard of Glass");
        puzzle.completePentagram = new Sprite { name = "Complete Pentagram" };
        // A plain object with a sprite; completePentagram is what the test later finds on it.
        puzzle.pentagram = new GameObject("Pentagram");
        puzzle.pentagram.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Half Pentagram" };
        puzzle.balloonPopSound = new AudioClip { name = "Balloon Pop" };
        puzzle.dollStabSound = new AudioClip { name = "Doll Stab" };
        puzzle.openCoffinSound = new AudioClip { name = "Coffin Creak" };
        puzzle.cueBallInHandler = Story("Cue Ball Story", "", false, "The eye-ball rolls into the triangle.", "A googly eye pops out.");
        puzzle.openCoffinHandler = Story("Coffin Story", "", false, "L:A mannequin, resting in peace.");
        puzzle.pentagramCompleteHandler = Story("Pentagram Story", "almostdone", false, "The pentagram glows.", "Something is coming...");
        puzzle.finishedPuzzleHandler = Story("Summoning Story", "done", false, "The summoning is complete.", "L:Best Monday ever.");
        // The balloon gives Full Balloon and takes the Shard of Glass; in the tests, popping it
        // removes the object from the scene.
        Collect("baloon with key", new[] { "Shard of Glass" }, "Full Balloon", collectible: false, deactivate: false);
        // Not collectible; in the tests, clicking it yields the Shard of Glass.
        Collect("Photo", myName: "Photo", collectible: false);
        Collect("Mini Coffin", new[] { "Key" });
        Collect("Googly Eye 1");
        Collect("Cue-Ball Eye-Ball");
        Collect("Pool Triangle", new[] { "Cue-Ball Eye-Ball" }, collectible: false, deactivate: false);
        Collect("Markings on Wall", new[] { "Blood" }, collectible: false, deactivate: false);
    }

    private static void WinScreenScene()
    {
        // No clickable object here: setting active shows the story as soon as the scene is built,
        // and the tests see its end return to MainMenu.
        World<winScreen>();
        Story("Win Story", "done", false, "You win!", "Thanks for playing.").GetComponent<StoryMode>().active = true;
    }

    private static Texture2D Art(string name)
    {
        // Every picture is a blank 64 by 64 texture, and only its name matters: the GUI stub
        // prints image buttons and labels by name and matches a press by that name.
        return new Texture2D(64, 64) { name = name };
    }

    // A camera, and the WorldManager with its inventory, click mode and the scene's script.
    private static T World<T>() where T : MonoBehaviour, new()
    {
        // The camera comes first so Camera.main finds it. All four scripts sit on one object, and
        // the stub engine runs scripts in creation order, so each frame Inventory runs before
        // ClickState and both run before the scene's script.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        GameObject worldManager = new GameObject("WorldManager") { tag = "WorldManager" };
        worldManager.AddComponent<AudioSource>();
        worldManager.AddComponent<Inventory>();
        worldManager.AddComponent<ClickState>();
        return worldManager.AddComponent<T>();
    }

    private static Collectible Collect(string name, string[] with = null, string item = null, string myName = "source", bool collectible = true, bool deactivate = true, bool usable = false)
    {
        // The Collider lets the pointer hit the object. The object name is what gets clicked;
        // itemName defaults to it and names the inventory entry and its art.
        GameObject thing = new GameObject(name) { tag = "Collectable" };
        thing.AddComponent<Collider>();
        Collectible script = thing.AddComponent<Collectible>();
        script.itemName = item ?? name;
        script.itemImg = Art(script.itemName);
        // A null with keeps whatever itemInteractibles holds after AddComponent.
        script.itemInteractibles = with ?? script.itemInteractibles;
        script.myName = myName;
        script.actuallyCollectible = collectible;
        script.deactivate = deactivate;
        script.usable = usable;
        return script;
    }

    // "L:" and "R:" lines are said by the player and by the story's own character.
    private static GameObject Story(string name, string finished, bool clickable, params string[] lines)
    {
        // Only clickable stories get a Collider, which the stub's raycast needs, so handler
        // stories cannot be clicked and show only when code starts them.
        GameObject thing = new GameObject(name);
        if (clickable)
        {
            thing.AddComponent<Collider>();
        }
        StoryMode story = thing.AddComponent<StoryMode>();
        story.lines = lines;
        story.finishedMessage = finished;
        story.textBox = Art("Text Box");
        story.leftSpeaker = Art("You");
        // The right portrait, and the right speaker's name when an R line exists, are the story's
        // own name, e.g. Pig Head.
        story.rightSpeaker = Art(name);
        // Only the first character is checked, so every line must be non-empty or line[0] throws;
        // a line such as "The tree fills the glasses." sets neither name.
        if (Array.Exists(lines, line => line[0] == 'L'))
        {
            story.leftSpeakerName = "You";
        }
        if (Array.Exists(lines, line => line[0] == 'R'))
        {
            story.rightSpeakerName = name;
        }
        return thing;
    }

    private static GameObject Trigger(string name, Vector3 at)
    {
        // A trigger box 10 on each side: CharacterController.Move sends OnTriggerEnter to this
        // object's scripts when the player comes within 5 of the position on every axis, and sends
        // it once until the player leaves.
        GameObject trigger = new GameObject(name);
        trigger.transform.position = at;
        Collider box = trigger.AddComponent<Collider>();
        box.isTrigger = true;
        box.size = new Vector3(10, 10, 10);
        return trigger;
    }
}

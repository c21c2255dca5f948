using UnityEngine;

/// <summary>
/// Scene 12: the menus. The main menu chooses study or game mode (Study, Game) or the pet screen
/// (Pet); the sub menu lists Hangul, Word, Sentence and, in study mode, Kpop; Hangul in study mode
/// opens the date menu. The pet screen lies 20 units to the right, where the camera moves.
/// </summary>
public static class MenusScene
{
    public static void Build()
    {
        MenusScript menus = Make.Add<MenusScript>("Menus");
        GameObject root = menus.gameObject;
        menus.audioSource = root.AddComponent<AudioSource>();
        menus.audioMenu = Make.Sound("MenuMusic");
        menus.audioPet = Make.Sound("PetMusic");

        menus.menuBackground = Make.Sprite("MenuBackground", root, 0, 0).gameObject;
        menus.titleText = Make.Text("Title", root, 0, 3.5f, "Menu").gameObject;
        ToMainMenuButton exit = Make.Button<ToMainMenuButton>("Exit", root, -7.5f, 4, 1.5f, 1f, "Exit");
        exit.mainMenu = root;
        menus.exitButton = exit.gameObject;

        menus.mainMenu = Make.Object("MainMenu", root);
        Make.MenuButton("Study", menus.mainMenu, -2.5f, 0, root, "onSPressed");
        Make.MenuButton("Game", menus.mainMenu, 2.5f, 0, root, "onGPressed");
        Make.MenuButton("Pet", menus.mainMenu, 7f, -4f, root, "onPetPressed");

        menus.subMenu = Make.Object("SubMenu", root);
        Make.MenuButton("Hangul", menus.subMenu, -4.5f, 0, root, "onHangulPressed");
        Make.MenuButton("Word", menus.subMenu, -1.5f, 0, root, "onWordPressed");
        Make.MenuButton("Sentence", menus.subMenu, 1.5f, 0, root, "onSentencePressed");
        menus.kpopButton = Make.MenuButton("Kpop", menus.subMenu, 4.5f, 0, root, "onKpopPressed").gameObject;

        menus.dateMenu = Make.Object("DateMenu", root);
        menus.dateText = Make.Text("DateTitle", menus.dateMenu, 0, 2.5f);
        Make.MenuButton("Day1", menus.dateMenu, -2.5f, 0, root, "onDay1Pressed", "Day 1");
        Make.MenuButton("TheOtherDay", menus.dateMenu, 2.5f, 0, root, "onTheOtherDayPressed", "Other day");

        menus.petSide = Make.Object("PetSide", root, 20, 0);
        Make.Sprite("PetImage", menus.petSide, 0, -1);
        Make.MenuButton("PetBack", menus.petSide, -7f, 4f, root, "onPetPressed", "Back");
    }
}

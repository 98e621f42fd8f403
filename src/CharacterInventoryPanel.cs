/*
 * The player's characters, a page of views at a time. The newest character stands last, on the
 * last page; it is the one the tutorial has the player pick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterInventoryPanel : BasePanel
{
    [SerializeField]
    private ArenaCharacterView[] characterViews;

    public ArenaCharacterView CorrectActorToSelect
    {
        get { return Array.FindLast(characterViews, view => view.Character != null); }
    }

    public override void Show()
    {
        base.Show();
        ShowPage(0);
    }

    public void MoveToLastPage()
    {
        ShowPage((PlayerData.Instance.DataModel.Characters.Characters.Count - 1) / characterViews.Length);
    }

    private void ShowPage(int _page)
    {
        List<CharacterModel> characters = PlayerData.Instance.DataModel.Characters.Characters;
        for (int i = 0; i < characterViews.Length; i++)
        {
            int index = _page * characterViews.Length + i;
            characterViews[i].Init(index < characters.Count ? characters[index] : null);
        }
    }
}

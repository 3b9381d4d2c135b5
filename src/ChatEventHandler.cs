/*
 * Callbacks that take link strings along with their ChatText sender, and supply a UIAtlas.
 */
using UnityEngine;

public interface ChatEventHandler
{
    void HadleLink(string link, ChatText sender);

    UIAtlas GetFaceAtlas();
}

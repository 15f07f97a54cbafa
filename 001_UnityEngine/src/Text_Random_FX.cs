/*
 * Cycles a TextMesh through strings in order, changing it every speed seconds in Update.
 * SimpleMode shows one entry of TextList per step. Otherwise, ListMode joins every line of one
 * Text_BigList group into a multi-line text per step. One index, id, steps through whichever list
 * is in use and wraps to 0, and lastText stops the mesh being rewritten when the text has not
 * changed.
 */
using UnityEngine;

public class Text_Random_FX : MonoBehaviour
{
    public bool SimpleMode = true;
    public TextMesh Text;
    public string[] TextList;
    int id;
    public float speed = 0.2f; //задержка между сменой текста
    /// <summary>
    /// Starts at 0.2 regardless of speed, so the first change comes after 0.2 s; later periods use
    /// speed.
    /// </summary>
    float timer = 0.2f;

    public bool ListMode;

    [System.Serializable]
    public class Text_Big_List
    {
        public string[] Text_List_B;
    }

    public Text_Big_List[] Text_BigList;

    System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
    string lastText = ""; // Переменная для кеширования предыдущего текста

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            string currentText = "";

            // SimpleMode takes priority, and an empty TextList falls through to the ListMode
            // branch. Example: TextList {"A","B","C"} with speed 0.2 shows A, B, C, then A again,
            // at roughly 0.2 s intervals.
            if (SimpleMode && TextList.Length != 0)
            {
                currentText = TextList[id];
                id++;
                if (id >= TextList.Length)
                {
                    id = 0;
                }
            }
            else if (ListMode && Text_BigList.Length != 0)
            {
                sb.Length = 0; // Очищаем StringBuilder перед использованием
                for (int i = 0; i < Text_BigList[id].Text_List_B.Length; i++)
                {
                    // AppendLine ends every line with a newline, including the last one.
                    sb.AppendLine(Text_BigList[id].Text_List_B[i]);
                }
                currentText = sb.ToString();
                id++;
                if (id >= Text_BigList.Length)
                {
                    id = 0;
                }
            }

            // Обновляем текст только если он изменился
            if (currentText != lastText)
            {
                // When neither mode yields text, currentText stays empty and the mesh is cleared
                // once.
                Text.text = currentText;
                lastText = currentText;
            }

            // Resetting to speed rather than carrying the overshoot means each interval lasts at
            // least speed and is rounded up to a whole frame.
            timer = speed; // Возвращаемся к началу задержки
        }
    }
}

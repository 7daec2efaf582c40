using UnityEngine;
using UnityEngine.UI;

public class GameLog : MonoBehaviour
{
   /// <summary>
   /// Off by default, so Log drops every message until this is set to true.
   /// </summary>
   private static bool IsActive = false; //debug log
   private static Text LogText = null;

   // Start is called before the first frame update
   void Start()
   {
       LogText = gameObject.GetComponent< Text >( );
       LogText.text = string.Empty;
   }

   // Update is called once per frame
   void Update()
   {
       
   }

   public static void Log(string Log)
   {
       if( LogText != null && IsActive)
       {
           // Newest entry goes on top of the existing text.
           LogText.text = Log+"\n"+LogText.text;
       }
   }
}

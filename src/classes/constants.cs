/*
 * Holds a message code as a public instance field.
 */
namespace WindowsFormsApplication1.classes {
    public class constants {

        /// <summary>
        /// Not const or static, so reading it requires a constants instance.
        /// </summary>
        public int SEND_MESSAGE = 1;
        
    }
}

/*
 * Declares an empty helper class in the video namespace, with no members.
 */
using System.Windows.Forms;
using AxGVSINGLEPLAYERLib;

namespace Midanex.video
{
    class StreamHelper
    {  
         
    }
}

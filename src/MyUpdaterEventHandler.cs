/*
 * Declares a callback signature that passes a sender and a text string.
 */
namespace BBCeditor
{
    public delegate void MyUpdaterEventHandler(object sender, string txthtml);
}

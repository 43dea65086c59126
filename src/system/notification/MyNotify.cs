/*
 * Supplies the notification singleton, which the first GetInstance call creates in
 * NotifyManager.instance_. OnNotify does nothing. OnReceiveValue walks the received values from
 * last to first, reading each one and removing it by its index.
 */
using kairo.unity.system.notification.ui;
using kairo.unity.ui;
using kairo.unity.form;

namespace system.notification
{
    public class MyNotify : NotifyManager
    {
        private MyNotify()
        {
        }
        public static MyNotify GetInstance()
        {
            if (NotifyManager.instance_ == null) NotifyManager.instance_ = new MyNotify();
            return (MyNotify)NotifyManager.instance_;
        }

        public override void OnNotify()
        {
        }

        public override void OnReceiveValue()
        {
            for (int i = GetValuesNum() - 1; i >= 0; i--)
            {
                string msg = GetValue(i);
                RemoveValues(new int[]{ i });
            }
        }
    }
}

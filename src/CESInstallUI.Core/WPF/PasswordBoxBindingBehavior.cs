/*
 * Lets a PasswordBox push its SecurePassword into a view model. Whenever the password changes, the
 * handler reads the binding on the Password dependency property. It then uses reflection to set
 * the bound source property directly, so the value reaches the data item without going through the
 * binding engine.
 */
using System.Reflection;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;

namespace CESInstallUI.Core.WPF
{
    public class PasswordBoxBindingBehavior : Behavior<PasswordBox>
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register("Password", typeof(SecureString), typeof(PasswordBoxBindingBehavior), new PropertyMetadata());

        public SecureString Password
        {
            get
            {
                return (SecureString)GetValue(PasswordProperty);
            }
            set
            {
                SetValue(PasswordProperty, value);
            }
        }

        protected override void OnAttached()
        {
            AssociatedObject.PasswordChanged += OnPasswordBoxValueChanged;
        }

        private void OnPasswordBoxValueChanged(object sender, RoutedEventArgs e)
        {
            BindingExpression be = BindingOperations.GetBindingExpression(this, PasswordProperty);
            if (be != null)
            {
                // GetProperty takes the path text as one property name, so a nested path such as
                // "A.B" or a missing property leaves pi null and nothing is set.
                PropertyInfo pi = be.DataItem.GetType().GetProperty(be.ParentBinding.Path.Path);
                if (pi != null)
                {
                    pi.SetValue(be.DataItem, AssociatedObject.SecurePassword, null);
                }
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Melrezo.Net35Support
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for a property named by a lambda, so a
    /// rename cannot leave a stale string behind.
    /// </summary>
    public abstract class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var member = (MemberExpression)property.Body;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(member.Member.Name));
        }
    }
}

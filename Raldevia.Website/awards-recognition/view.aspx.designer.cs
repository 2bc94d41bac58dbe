namespace Raldevia.Website.achievements {
    
    
    public partial class view {
    }
}

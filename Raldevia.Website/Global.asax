<%@ Application Codebehind="Global.asax.cs" Inherits="Raldevia.Website.Global" Language="C#" %>

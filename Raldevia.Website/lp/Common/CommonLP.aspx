<%@ Page Language="C#" AutoEventWireup="true" Inherits="Raldevia.Website.lp.Common.CommonLP" %>
